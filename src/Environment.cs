/*
 * One selectable backdrop. Its Animator plays the platform show and hide triggers. Activate
 * enables the object and tints the clouds with cloudsColor when a CloudColorizer exists.
 */
using UnityEngine;

public class Environment : MonoBehaviour
{
    public Color cloudsColor;

    private Animator animator;

    private const string SHOW_TRIGGER_NAME = "show";
    private const string HIDE_TRIGGER_NAME = "hide";



    private void Awake()
    {
        Initialize();
    }

    private void Initialize()
    {
        // The animator is set when Awake first runs, which needs the object active; Activate makes
        // sure of that.
        animator = GetComponent<Animator>();
    }

    public void ShowPlatform()
    {
        animator.SetTrigger(SHOW_TRIGGER_NAME);
    }

    public void HidePlatform()
    {
        animator.SetTrigger(HIDE_TRIGGER_NAME);
    }

    public void Activate()
    {
        gameObject.SetActive(true);

        ColorizeClouds();
    }

    private void ColorizeClouds()
    {
        if (CloudColorizer.isInitialized)
        {
            CloudColorizer.instance.ColorizeClouds(cloudsColor);
        }
    }
}
