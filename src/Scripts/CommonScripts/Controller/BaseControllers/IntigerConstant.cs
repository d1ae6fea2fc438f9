/*
 * Shared numeric constants: physics layer numbers, side-force factors, item and state ids, and a
 * maximum score of 300. Because they are const, their values are compiled into every caller.
 */
using UnityEngine;

public class IntigerConstant{

    public const int NoPhysicsLayer = 10;

    public const int PhysicsLayer = 9;


    public const float SideForceConstant = 2.3f;

    public const float SideForceConstant_2 = 0.57f;

    //Part of GameState

    public const int Ball_Id = 11;

    public const int Ball_Mesh_Parent = 12;

    public const int Ball_Mesh = 13;

    //Item Id

    public const int Basic_Ball = 0;

    public const int Pro_Ball = 1;

    public const int Max_Score = 300;




}
