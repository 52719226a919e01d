/*
 * Cycles through eight element categories of particle prefabs, keeping one spawned instance of the
 * selected prefab in the scene and naming it in two UI Text labels. Start selects the first entry
 * when any list has prefabs. Update turns taps, short clicks and arrow keys into index changes,
 * and each change ends in ShowParticle. The navigation methods only move the two indices;
 * ShowParticle wraps them into range, picks the list, tints and fills the labels, and replaces the
 * spawned instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class GE_Elementals_Demo : MonoBehaviour
{
    /// <summary>
    /// ShowParticle maps category indices 0 to 7 to these arrays in the order fire, water, wind,
    /// earth, thunder, ice, light, darkness, which differs from the declaration order.
    /// </summary>
    public GameObject[] m_PrefabListFire;
    public GameObject[] m_PrefabListWater;
    public GameObject[] m_PrefabListWind;
    public GameObject[] m_PrefabListEarth;
    public GameObject[] m_PrefabListThunder;
    public GameObject[] m_PrefabListIce;
    public GameObject[] m_PrefabListLight;
    public GameObject[] m_PrefabListDarkness;

    /// <summary>
    /// Each category's tint is applied to both the category label and the particle label; all
    /// default to opaque white.
    /// </summary>
    public Color m_ColorFire = new Color(1f, 1f, 1f, 1f);
    public Color m_ColorWater = new Color(1f, 1f, 1f, 1f);
    public Color m_ColorWind = new Color(1f, 1f, 1f, 1f);
    public Color m_ColorEarth = new Color(1f, 1f, 1f, 1f);
    public Color m_ColorThunder = new Color(1f, 1f, 1f, 1f);
    public Color m_ColorIce = new Color(1f, 1f, 1f, 1f);
    public Color m_ColorLight = new Color(1f, 1f, 1f, 1f);
    public Color m_ColorDarkness = new Color(1f, 1f, 1f, 1f);

    private GameObject[] m_CurrentCategory;
    private GameObject m_CurrentParticle;

    /// <summary>
    /// Both indices stay -1 until Start finds at least one prefab, and that keeps the keyboard
    /// handling in Update switched off.
    /// </summary>
    private int m_CurrentCategoryIndex = -1;
    private int m_CurrentParticleIndex = -1;

    private string m_CategoryName = string.Empty;
    private string m_ParticleName = string.Empty;

    private Text m_Category;
    private Text m_Particle;

    /// <summary>
    /// Holds the mouse position at the left-button press, which is compared at release to tell a
    /// click from a drag.
    /// </summary>
    private Vector3 m_PreviousMousePosition;
    /// <summary>
    /// This is set when a single touch begins and cleared once it moves, so only a tap without
    /// movement respawns the particle.
    /// </summary>
    private bool m_ShowParticleWhenTouchEnded;

    // Use this for initialization
    void Start()
    {
        // Index 0 is chosen even if the fire list itself is empty; ShowParticle then shows "(0/0)"
        // for that category.
        if (m_PrefabListFire.Length > 0 ||
            m_PrefabListWind.Length > 0 ||
            m_PrefabListWater.Length > 0 ||
            m_PrefabListEarth.Length > 0 ||
            m_PrefabListIce.Length > 0 ||
            m_PrefabListThunder.Length > 0 ||
            m_PrefabListLight.Length > 0 ||
            m_PrefabListDarkness.Length > 0
            )
        {
            m_CurrentCategoryIndex = 0;
            m_CurrentParticleIndex = 0;
            ShowParticle();
        }
    }

    // Update is called once per frame
    void Update()
    {
      //-------------------------------------------------------------------------
      // Show particle when only One Touch Ended/MouseButtonUp(LeftButton) triggered.
      // And if dragging in screen, don't show particle.
      if (Input.touchCount == 1)
      {
         Touch touch = Input.GetTouch(0);
         if (touch.phase == TouchPhase.Began)
         {
            m_ShowParticleWhenTouchEnded = true;
         }
         else if (touch.phase == TouchPhase.Moved)
         {
            m_ShowParticleWhenTouchEnded = false;
         }
         else if (touch.phase == TouchPhase.Ended)
         {
            if (m_ShowParticleWhenTouchEnded)
            {
               ShowParticle();
            }
            m_ShowParticleWhenTouchEnded = false;
         }
      }
      else if (Input.touchCount == 0)
      {
         if (Input.GetMouseButtonDown(0))
         {
            m_PreviousMousePosition = Input.mousePosition;
         }
         else if (Input.GetMouseButtonUp(0))
         {
            // Only a release closer than 5 pixels to the press counts as a click; pressing at
            // (100,100) and releasing at (103,104) gives exactly 5, so nothing is shown.
            float distance = Vector2.Distance(Input.mousePosition, m_PreviousMousePosition);
            if (distance < 5f)
            {
               ShowParticle();
            }
         }
      }
  
        // Up and down change the category, left and right change the particle, and space respawns
        // the current one.
        if (m_CurrentCategoryIndex != -1 && m_CurrentParticleIndex != -1)
        {
            if (Input.GetKeyUp(KeyCode.UpArrow))
            {
                PreviousCategory();
            }
            else if (Input.GetKeyUp(KeyCode.DownArrow))
            {
                NextCategory();
            }
            else if (Input.GetKeyUp(KeyCode.LeftArrow))
            {
                PreviousParticle();
            }
            else if (Input.GetKeyUp(KeyCode.RightArrow))
            {
                NextParticle();
            }
            else if (Input.GetKeyUp(KeyCode.Space))
            {
                ShowParticle();
            }
        }
    }

    public void PreviousCategory()
    {
        // The category may drop to -1 here, which ShowParticle wraps to 7; resetting the particle
        // index makes the new list start at its first entry.
        --m_CurrentCategoryIndex;
        m_CurrentParticleIndex = 0;
        ShowParticle();
    }

    public void NextCategory()
    {
        ++m_CurrentCategoryIndex;
        m_CurrentParticleIndex = 0;
        ShowParticle();
    }

    public void PreviousParticle()
    {
        --m_CurrentParticleIndex;
        ShowParticle();
    }

    public void NextParticle()
    {
        ++m_CurrentParticleIndex;
        ShowParticle();
    }

    public void ShowParticle()
    {
        // The category wraps in both directions: 8 becomes 0 and -1 becomes 7.
        if (m_CurrentCategoryIndex > 7)
        {
            m_CurrentCategoryIndex = 0;
        }
        else if (m_CurrentCategoryIndex < 0)
        {
            m_CurrentCategoryIndex = 7;
        }

        // Both labels are looked up by object name on each call; if a name is not found, the
        // previously stored reference is kept.
        GameObject go = GameObject.Find("Text Category_Name");
        if (go)
        {
            m_Category = go.GetComponent<Text>();
        }

        go = GameObject.Find("Text Particle_Name");
        if (go)
        {
            m_Particle = go.GetComponent<Text>();
        }

        if (m_CurrentCategoryIndex == 0)
        {
            m_CurrentCategory = m_PrefabListFire;
            m_CategoryName = "FIRE";
            m_Category.color = m_ColorFire;
            m_Particle.color = m_ColorFire;
        }
        else if (m_CurrentCategoryIndex == 1)
        {
            m_CurrentCategory = m_PrefabListWater;
            m_CategoryName = "WATER";
            m_Category.color = m_ColorWater;
            m_Particle.color = m_ColorWater;
        }
        else if (m_CurrentCategoryIndex == 2)
        {
            m_CurrentCategory = m_PrefabListWind;
            m_CategoryName = "WIND";
            m_Category.color = m_ColorWind;
            m_Particle.color = m_ColorWind;
        }
        else if (m_CurrentCategoryIndex == 3)
        {
            m_CurrentCategory = m_PrefabListEarth;
            m_CategoryName = "EARTH";
            m_Category.color = m_ColorEarth;
            m_Particle.color = m_ColorEarth;
        }
        else if (m_CurrentCategoryIndex == 4)
        {
            m_CurrentCategory = m_PrefabListThunder;
            m_CategoryName = "THUNDER";
            m_Category.color = m_ColorThunder;
            m_Particle.color = m_ColorThunder;
        }
        else if (m_CurrentCategoryIndex == 5)
        {
            m_CurrentCategory = m_PrefabListIce;
            m_CategoryName = "ICE";
            m_Category.color = m_ColorIce;
            m_Particle.color = m_ColorIce;
        }
        else if (m_CurrentCategoryIndex == 6)
        {
            m_CurrentCategory = m_PrefabListLight;
            m_CategoryName = "LIGHT";
            m_Category.color = m_ColorLight;
            m_Particle.color = m_ColorLight;
        }
        else if (m_CurrentCategoryIndex == 7)
        {
            m_CurrentCategory = m_PrefabListDarkness;
            m_CategoryName = "DARKNESS";
            m_Category.color = m_ColorDarkness;
            m_Particle.color = m_ColorDarkness;
        }

        m_Category.text = m_CategoryName;

        // An empty list shows "(0/0)" and returns before the index wrap, leaving the last spawned
        // instance in place.
        if (m_CurrentCategory.Length == 0)
        {
            m_Particle.text = "(0/0)";
            return;
        }

        // The particle index wraps like the category: in a list of 3, index 3 becomes 0 and -1
        // becomes 2.
        if (m_CurrentParticleIndex >= m_CurrentCategory.Length)
        {
            m_CurrentParticleIndex = 0;
        }
        else if (m_CurrentParticleIndex < 0)
        {
            m_CurrentParticleIndex = m_CurrentCategory.Length - 1;
        }

        m_ParticleName = m_CurrentCategory[m_CurrentParticleIndex].name;
        // The label shows a 1-based position; index 2 in a list of 5 gives "(3/5) " followed by
        // the prefab name.
        m_Particle.text = "(" + (m_CurrentParticleIndex + 1) + "/" + m_CurrentCategory.Length + ") " + m_ParticleName;

        // The previous instance is destroyed before the new one spawns, so at most one particle
        // from this script exists at a time.
        if (m_CurrentParticle != null)
        {
            DestroyObject(m_CurrentParticle);
        }
        m_CurrentParticle = Instantiate(m_CurrentCategory[m_CurrentParticleIndex]);
    }
}
