using UnityEngine;

/// <summary>
/// The scene's shared state, set in the inspector and by the scripts: the cars, the character, the
/// rings of each level and the game's flags. It has no logic of its own.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject[] playerCar;
    public GameObject Character;
    public GameObject MainCamera;
    public GameObject CarButton;
    public GameObject[] ringL1, ringL2, ringL7;
    public int Level;
    public bool damage, EnemyDeath, DinoAttack, CarTarget, CharacterTarget, win, waterSuccess;
}
