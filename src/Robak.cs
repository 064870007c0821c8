using UnityEngine;

/// <summary>
/// The virus of the board scene's RobakNext: it explodes when a level is solved and stays hidden until the
/// next board shows it again.
/// </summary>
public class Robak : MonoBehaviour
{
	public void Eksplozja()
	{
		GetComponent<ParticleSystem>().Play();
		GetComponent<Renderer>().enabled = false;
	}
}
