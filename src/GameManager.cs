using UnityEngine;

/// <summary>
/// The game state that lives across scenes, one instance for each cake: Home starts the next cake
/// from a fresh one.
/// </summary>
public class GameManager
{
    public static GameManager Instance = new GameManager();

    public int KnifeNumber;
    public int SheetNo;
    public int counter;
    public int fruitSelected;
    public int partNo;
    public int countSol;
    public int sqr_layer = 1;
    public int circ_layer;

    public bool isBaking;
    public bool isBaked;
    public bool isSquarDone;
    public bool isSpoonFill;
    public bool isRollMoving;
    public bool isToMove;
    public bool isMoving;

    public string cake_Name;
    public string mouldName = "mould_circ";

    public Vector3 is_old_position;
    public Vector3 is_new_position;
}
