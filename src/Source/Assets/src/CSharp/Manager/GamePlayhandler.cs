/*
 * Spawns the player, path, obstacle and background prefabs at start and destroys them when this
 * handler is destroyed. The instances are created without a parent, so this OnDestroy is what
 * removes them.
 */
using UnityEngine;

public class GamePlayhandler : MonoBehaviour {

    public GameObject _goPlayer;
    public GameObject _goPathManager;
    public GameObject _goObstacleManger;
    public GameObject _goBgManager;
   
    private GameObject mgoPlayer;
    private GameObject mgoPathManger;
    private GameObject mgoObstacleManger;
    private GameObject mgoBgManager;
   

    void Start()
    {
        // The player is created first among the four objects.
        LoadPlayer();
        LoadPathManager();
        LoadObstacles();
        LoadBgManager();
    }

    void LoadPlayer()
    {
        mgoPlayer = Instantiate(_goPlayer) as GameObject;
    }

    void LoadPathManager()
    {
        mgoPathManger = Instantiate(_goPathManager) as GameObject;
    }

    void LoadObstacles()
    {
        mgoObstacleManger = Instantiate(_goObstacleManger) as GameObject;
    }

    void LoadBgManager()
    {
        mgoBgManager = Instantiate(_goBgManager) as GameObject;
    }

    /// <summary>
    /// Runs when GamePlayManager.UnLoadGame destroys this handler. Each spawned object is destroyed
    /// only if it still exists.
    /// </summary>
    void OnDestroy()
    {
        if (mgoPlayer != null)
        {
            Destroy(mgoPlayer);
        }

        if (mgoPathManger != null)
        {
            Destroy(mgoPathManger);
        }

        if (mgoObstacleManger != null)
        {
            Destroy(mgoObstacleManger);
        }

        if (mgoBgManager != null)
        {
            Destroy(mgoBgManager);
        }
    }
   
}
