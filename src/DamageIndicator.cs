/*
 * Shows hit feedback when the player is struck: ImageIndicatorFader fades a full-screen blood
 * image in and back out, and DamageIndicator passes the hit point and direction to a
 * DamageIndicatorHandler. That handler is either one per attacker or a single shared object.
 * ShowDamageIndicator is the public entry; it builds a point near the attacker and a direction
 * toward the player camera, then calls OnSuccessfulHit with a fixed health change of -1. Each fade
 * cycle runs as a coroutine on the caller, so a new hit stops the running cycle and starts over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LorneVex;


[System.Serializable]
public class ImageIndicatorFader
{
    [SerializeField]
    private Image i_Image;
    /// <summary>
    /// Lower bound for the peak alpha, so even tiny hits leave the blood screen visible.
    /// </summary>
    [SerializeField]
    [Range(0f, 1f)]
    private float i_MinAlpha = 0.4f;

    /// <summary>
    /// Used as a per-second Lerp factor: each frame closes about speed × deltaTime of the remaining
    /// gap, e.g. 25 at 60 fps closes roughly 42% per frame.
    /// </summary>
    [SerializeField]
    [Range(0f, 100f)]
    private float i_FadeInSpeed = 25f;

    /// <summary>
    /// Same Lerp scheme as fade-in, but far smaller, so the fade-out is much slower; 0.3 at 60 fps
    /// closes only about 0.5% of the gap per frame.
    /// </summary>
    [SerializeField]
    [Range(0f, 100f)]
    private float i_FadeOutSpeed = 0.3f;

    /// <summary>
    /// Seconds the image is held at its peak alpha before the fade-out starts; 0 skips the wait.
    /// </summary>
    [SerializeField]
    [Range(0f, 10f)]
    private float i_FadeOutPause = 0.5f;

    /// <summary>
    /// True from the start of a cycle until the fade-out finishes; a stopped cycle leaves it true,
    /// and the replacement cycle sets it true again.
    /// </summary>
    public bool I_Fading { get; private set; }

    private Coroutine i_FadeHandler;

    public void StartFadeCoroutine(MonoBehaviour parent, float targetAlpha)
    {
        if (i_Image == null)
        {
            Debug.LogError("[ImageFader] - The image to fade is not assigned!");
            return;
        }
        // Turns the request into a peak alpha: take the magnitude, raise it to at least
        // i_MinAlpha, then clamp to 0..1. For example, a health change of -1 gives -0.01, then
        // 0.01, then 0.4; a change of -60 gives 0.6.
        targetAlpha = Mathf.Clamp01(Mathf.Max(Mathf.Abs(targetAlpha), i_MinAlpha));

        // Stopping the previous cycle keeps two coroutines from lerping the same color at once;
        // the new cycle carries on from whatever alpha the image has now.
        if (i_FadeHandler != null)
        {
            parent.StopCoroutine(i_FadeHandler);
        }

        i_FadeHandler = parent.StartCoroutine(DoFadeCycle(targetAlpha));
    }

    private IEnumerator DoFadeCycle(float targetAlpha)
    {
        I_Fading = true;
        // The Lerp approaches the target but never lands on it exactly, so the loop exits within
        // 0.01 and the next statement snaps the alpha to the exact value.
        while (Mathf.Abs(i_Image.color.a - targetAlpha) > 0.01f)
        {
            i_Image.color = Color.Lerp(i_Image.color, new Color(i_Image.color.r, i_Image.color.g, i_Image.color.b, targetAlpha), i_FadeInSpeed * Time.deltaTime);
            yield return null;
        }
        i_Image.color = new Color(i_Image.color.r, i_Image.color.g, i_Image.color.b, targetAlpha);

        if (i_FadeOutPause > 0.0f)
        {
            yield return new WaitForSeconds(i_FadeOutPause);
        }

        // Fade-out uses the same approach-then-snap scheme, with 0 as the target.
        while (i_Image.color.a > 0.01f)
        {
            i_Image.color = Color.Lerp(i_Image.color, new Color(i_Image.color.r, i_Image.color.g, i_Image.color.b, 0.0f), i_FadeOutSpeed * Time.deltaTime);
            yield return null;
        }
        i_Image.color = new Color(i_Image.color.r, i_Image.color.g, i_Image.color.b, 0.0f);
        I_Fading = false;
    }
}

public class DamageIndicator : MonoBehaviour
{
    [Header("Player Properties")]
    public GameObject playerCamera;

    [Tooltip("Damage indicator distance (in pixels) from the screen center.")]
    private int m_IndicatorDistance = 128;

    [Tooltip("Hit Indicator  (True - Multiple Indicators) (False - Single Indicator)")]
    public bool multipleHitIndicator;

    [Header("Blood Screen")]
    [SerializeField]
    private ImageIndicatorFader i_BloodScreenFader;

    [Header("Damage Indicator")]
    public GameObject indicatorObject;
    public GameObject indicatorParentObject;

    /// <summary>
    /// Maps each attacker to its own indicator Image; an entry is created the first time that
    /// attacker hits in multiple-indicator mode.
    /// </summary>
    Dictionary<Transform, Image> damageIndicators = new Dictionary<Transform, Image>();

    Vector3 m_LastHitPoint;

    //Singleton
    public static DamageIndicator instance;

    #region  //Initialization

    void Awake()
    {
        MakeSingleton();
    }

    /// <summary>
    /// The first instance to wake claims the static slot; any later instance destroys its own
    /// GameObject.
    /// </summary>
    void MakeSingleton()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(AssignCamera());
    }

    /// <summary>
    /// Falls back to Camera.main after a five-second wait, and only if no camera was assigned in
    /// the Inspector.
    /// </summary>
    IEnumerator AssignCamera()
    {
        yield return new WaitForSeconds(5.00f);

        if (playerCamera == null && Camera.main != null)
        {
            playerCamera = Camera.main.gameObject;
        }

    }

    /// <summary>
    /// Clones the indicator prefab under the parent object. Later hits from the same attacker reach
    /// the clone's DamageIndicatorHandler through the returned Image.
    /// </summary>
    Image GetIndicatorImage()
    {
        GameObject newIndicator = Instantiate(indicatorObject);
        newIndicator.name = "Indicator";
        newIndicator.transform.parent = indicatorParentObject.transform;
        return newIndicator.GetComponent<Image>();
    }

    #endregion

    #region //Indicator Handling

    /// <summary>
    /// Only negative changes do anything. The blood screen always reacts, but a hit point of
    /// exactly Vector3.zero is treated as having no position, so no direction indicator is updated.
    /// </summary>
    void OnSuccessfulHit(float heathChange, Vector3 Hitpoint, Vector3 Hitdirection, Transform attacker)
    {
        if (heathChange < 0f)
        {
            i_BloodScreenFader.StartFadeCoroutine(this, heathChange / 100f);

            if (Hitpoint != Vector3.zero)
            {
                m_LastHitPoint = Hitpoint;

                if (multipleHitIndicator)
                {
                    if (!damageIndicators.ContainsKey(attacker))
                    {
                        damageIndicators.Add(attacker, GetIndicatorImage());
                    }
                    damageIndicators[attacker].GetComponent<DamageIndicatorHandler>().OnSuccessfulHit(Hitpoint, Hitdirection);
                }
                else
                {
                    // Single-indicator mode drives indicatorObject itself instead of a
                    // per-attacker clone.
                    indicatorObject.GetComponent<DamageIndicatorHandler>().OnSuccessfulHit(Hitpoint, Hitdirection);
                }
            }
        }
    }

    /// <summary>
    /// Shows damage indicator on Player directional of opponent
    /// </summary>
    public void ShowDamageIndicator(Transform attacker)
    {
        // The impact point is one unit above the attacker and half a unit along its forward axis.
        // The direction runs from the attacker to the camera and is left unnormalised.
        var impactPosition = attacker.transform.position + Vector3.up + (attacker.transform.forward * 0.5f);

        var directionToTarget = (playerCamera.transform.position - attacker.transform.position);

        OnSuccessfulHit(-1f, impactPosition, directionToTarget, attacker);
    }
    #endregion
}
