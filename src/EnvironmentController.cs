/*
 * Chooses one Environment at Awake: the default, or a random entry of environments. It deactivates
 * every array entry and then activates the chosen one. Platform show and hide calls are forwarded
 * to that current environment.
 */
using UnityEngine;

public class EnvironmentController : MonoBehaviour
{
    public static EnvironmentController instance;

    public Environment[] environments;
    public Environment defaultEnvironment;
    public bool randomEnvironmentOnAwake;

    private Environment currentEnvironment;

    private void Awake()
    {
        CreateSingleton();
        Initialize();
    }

    private void CreateSingleton()
    {
        instance = this;
    }

    private void Initialize()
    {
        currentEnvironment = defaultEnvironment;

        if (randomEnvironmentOnAwake)
        {
            currentEnvironment = GetRandomEnvironment();
        }

        ActivateEnvironment(currentEnvironment);
    }

    private Environment GetRandomEnvironment()
    {
        // The integer Random.Range excludes the upper bound, giving an index from 0 to Length - 1.
        int randomID = Random.Range(0, environments.Length);
        return environments[randomID];
    }

    private void ActivateEnvironment(Environment environment)
    {
        DeactivateAll();
        environment.Activate();
    }

    private void DeactivateAll()
    {
        // Only array entries are deactivated. The chosen environment is activated afterward, so it
        // ends active even when it is in the array.
        foreach (Environment env in environments)
        {
            env.gameObject.SetActive(false);
        }
    }

    public void ShowPlatform()
    {
        currentEnvironment.ShowPlatform();
    }

    public void HidePlatform()
    {
        currentEnvironment.HidePlatform();
    }
}
