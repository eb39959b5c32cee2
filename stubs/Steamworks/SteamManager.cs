// Stand-in for Steamworks.NET's SteamManager MonoBehaviour helper: always initialised, no Steam client.
public class SteamManager : UnityEngine.MonoBehaviour
{
    static SteamManager s_Instance;

    // Made on first access: a GameObject "SteamManager" carrying this component, kept across scene loads.
    public static SteamManager Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new UnityEngine.GameObject("SteamManager").AddComponent<SteamManager>();
                DontDestroyOnLoad(s_Instance.gameObject);
            }
            return s_Instance;
        }
    }

    public bool Initialized
    {
        get { return true; }
    }
}
