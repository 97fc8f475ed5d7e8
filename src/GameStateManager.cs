/*
 * Holds the game state in a lazily created plain C# singleton that outlives scene loads, and
 * raises OnStateChange after every SetGameState, even when the state is unchanged.
 */
using UnityEngine;

public class GameStateManager
{
	protected GameStateManager() {}
	
	private static GameStateManager _instance = null;
	
	public static GameStateManager Instance()
	{
		if(_instance == null)
		{
			_instance = new GameStateManager();
		}		
		return _instance;
	}


	public event OnStateChangeHandler OnStateChange;
	public GameState gameState{ get; private set; }
	public GameState lastGameState{ get; private set; }
	
	public void SetGameState(GameState newGameState)
	{
		// Before the first call, both states are MainMenu, the enum's default.
		lastGameState = gameState;
		gameState = newGameState;
		if (OnStateChange != null)
		{
			OnStateChange();
		}
	}
}
