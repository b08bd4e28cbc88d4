using UnityEngine;

/// <summary>
/// The rider's bike: the HUD's held buttons set its brake and nitro; the ride changes the rest.
/// </summary>
public class Motorcycle : MonoBehaviour {
  public bool brake;
  public bool nitroEnabled;
  public bool brakeEnabled = true;
  public int health = 100;
  public float speed;
}
