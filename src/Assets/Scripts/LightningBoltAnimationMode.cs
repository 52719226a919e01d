using System;

namespace DigitalRuby.LightningBolt
{
    /// <summary>
    /// Lightning bolt animation modes.
    /// </summary>
    public enum LightningBoltAnimationMode
    {
        None,

        Random,

        Loop,

        PingPong
    }
}
