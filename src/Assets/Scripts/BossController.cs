/*
 * Lists the four states a boss can be in, including Stunned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public enum BossState {
    MeleeAttack,
    BuffEnemies,
    JumpAttack,
    Stunned
}
