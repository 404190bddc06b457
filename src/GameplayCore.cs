/*
 * Singleton holding one GameplayModel each for the player and the opponent.
 */
using UnityEngine;

public class GameplayCore : MSingleton<GameplayCore>
{
    public GameplayModel PlayerGameplayModel = new GameplayModel();
    public GameplayModel OpponentGameplayModel = new GameplayModel();
}
