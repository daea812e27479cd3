/*
 * Holds the PlayOn256 flag that GameManager and NavMeshMovement read through the object named
 * 256Manager.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public bool PlayOn256;
}
