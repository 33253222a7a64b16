using UnityEngine;

/// <summary>
/// The state of the player's vehicle that its driving code keeps up to date.
/// </summary>
public class SimpleCarController : MonoBehaviour
{
    public float topSpeed;
    public int gear;
    public float throttle;
}
