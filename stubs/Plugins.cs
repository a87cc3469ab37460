// Stand-ins for the smaller plug-ins: I2 Localization (I2.Loc), PoolManager (PathologicalGames),
// the RCC camera and the RMC motorcycle controller (state only, no vehicle physics), the billing
// manager (always unpaid), Facebook (no one signs in), the share button (PlusShare) and the
// ArabicSupport and Facebook.Unity namespaces.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string CurrentLanguageCode = "en";
    }

    public class Localize : Behaviour
    {
        /// <summary>With no translation tables, the label of its object shows the term itself.</summary>
        public void SetTerm(string primary) => GetComponent<UILabel>().text = primary;
    }
}

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    /// <summary>Registers under its object's name when it wakes; despawned instances wait,
    /// inactive, to be spawned again.</summary>
    public class SpawnPool : MonoBehaviour
    {
        Dictionary<Transform, Transform> prefabs = new Dictionary<Transform, Transform>();
        List<Transform> idle = new List<Transform>();

        void Awake()
        {
            PoolManager.Pools[name] = this;
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            Transform instance = idle.Find(t => t && prefabs[t] == prefab);
            if (instance)
                idle.Remove(instance);
            else
                prefabs[instance = Instantiate(prefab)] = prefab;
            instance.parent = transform;
            instance.position = pos;
            instance.rotation = rot;
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance, float seconds)
        {
            StartCoroutine(Back(instance, seconds));
        }

        IEnumerator Back(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            instance.gameObject.SetActive(false);
            instance.parent = transform;
            idle.Add(instance);
        }
    }
}

namespace ArabicSupport
{
    /// <summary>Nothing here is called; a namespace needs a type to exist.</summary>
    internal static class Declared
    {
    }
}

namespace Facebook.Unity
{
    internal static class Declared
    {
    }
}

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode
    {
        TPS,
        FPS
    }

    public Transform playerCar;
    public CameraMode cameraMode;
    public float TPSRotationDamping;
    public float Angle;

    /// <summary>Nothing is rendered, so there is no view to reset.</summary>
    public void ResetCamera()
    {
    }
}

public class RCCUIController : MonoBehaviour
{
    public bool pressing;
}

/// <summary>The host sets Speed, motorInput and reversing; rigid is the bike's own Rigidbody.</summary>
public class RMCRealisticMotorcycleController : MonoBehaviour
{
    public float Speed;
    public float motorInput;
    public bool reversing;
    public float maxSpeed = 100;
    public float EngineTorque = 3000;
    public bool useAccelerometerForSteer;

    public Rigidbody rigid => GetComponent<Rigidbody>();

    /// <summary>Binds the on-screen buttons; the host's commands stand in for them.</summary>
    public void GetBUttons()
    {
    }
}

public static class GameBillingManagerExample
{
    public static void purchase(string productId) => Debug.Log("purchase " + productId + ": unpaid");
}

/// <summary>A sign-in stand-in: no one signs in, so the profile stays empty.</summary>
public class FacebookManager
{
    public static readonly FacebookManager Instance = new FacebookManager();
    public string ProfileName = "";
    public Sprite ProfilePic;
}

public class PlusShare : MonoBehaviour
{
    public PlusButton PlusButton = new PlusButton();
}

public class PlusButton
{
    public bool shown = true;

    public void Show() => shown = true;
    public void Hide() => shown = false;
}
