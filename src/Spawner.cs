using UnityEngine;

/// <summary>
/// Sends each level's enemies at the player from a random side, off screen, a few at a time.
/// KillEnemy frees the slot of an enemy that died or ran off screen; when a level's enemies are all
/// gone, the next level starts with more of them, a little faster.
/// </summary>
public class Spawner : MonoBehaviour
{
    public static Spawner instance;

    /// <summary>
    /// 0 EnemyScript, 1 AppearableEnemy, 2 FastAttackEnemy, 3 LongAttacker, 4 PullbackableEnemy,
    /// 5 TeleportableEnemy.
    /// </summary>
    public GameObject[] enemies;
    public Transform player;
    public float spawnDistance = 8;
    public float spawnY;
    public float delaySpawn = 1.5f;
    public int maxEnemyOnScreen = 3;
    public int numEnemyFirstLevel = 5;
    public int numEnemyMoreEachLevel = 2;
    public float speedUpEachLevel = 1.1f;

    public int currentLevel;
    public int numEnemyOnScreen;
    public int numEnemyLeft;
    private int numEnemySpawned;
    private float speedRatio = 1;
    private float timeToSpawn;
    private LevelSpawnDataControler levelData;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        StartLevel(1);
    }

    void Update()
    {
        timeToSpawn -= Time.deltaTime;
        if (timeToSpawn > 0 || numEnemySpawned >= levelData.numEnemyInLevel || numEnemyOnScreen >= maxEnemyOnScreen)
            return;
        timeToSpawn = delaySpawn;
        numEnemySpawned++;
        SpawnEnemy(GetEnemyType(), Random.value < 0.5f ? "left" : "right");
    }

    public void StartLevel(int level)
    {
        if (level > 1)
            speedRatio *= speedUpEachLevel;
        currentLevel = level;
        levelData = new LevelSpawnDataControler(level, numEnemyFirstLevel + (level - 1) * numEnemyMoreEachLevel);
        numEnemySpawned = 0;
        numEnemyLeft = levelData.numEnemyInLevel;
    }

    /// <summary>
    /// Half the level is the basic enemy; the other half splits between two kinds that change level
    /// by level, so every kind comes within five levels.
    /// </summary>
    int GetEnemyType()
    {
        int n = levelData.numEnemyInLevel;
        int type2 = 1 + (currentLevel - 1) % 5;
        int type3 = 1 + currentLevel % 5;
        return levelData.GetRandomTypeInThree(0, type2, type3, n, n / 2, n / 4);
    }

    /// <summary>
    /// On the right the enemy keeps its rotation, on the left it turns 180 degrees, so its negative
    /// moveSpeed walks it toward the player.
    /// </summary>
    public GameObject SpawnEnemy(int type, string side)
    {
        float x = player.position.x + (side == "right" ? spawnDistance : -spawnDistance);
        Quaternion rotation = side == "right" ? Quaternion.identity : Quaternion.Euler(0, 180, 0);
        GameObject enemy = Instantiate(enemies[type], new Vector3(x, spawnY, 0), rotation) as GameObject;
        EnemyScript enemyScript = enemy.GetComponent<EnemyScript>();
        enemyScript.SetSide(side);
        enemyScript.MulSpeed(speedRatio);
        numEnemyOnScreen++;
        return enemy;
    }

    public void KillEnemy()
    {
        numEnemyOnScreen--;
        numEnemyLeft--;
        if (numEnemyLeft <= 0)
        {
            StartLevel(currentLevel + 1);
        }
    }
}
