/// <summary>
/// Enemy wave data for TestLoadSaveData; it holds nothing yet.
/// </summary>
public class WaveEnemyInfo {
}
