/// <summary>
/// One level's data for TestLoadSaveData's levelsLeft list; it holds nothing yet.
/// </summary>
public class Level {
}
