/*
 * Spins the object on its x and y axes and moves it down in local y, jumping back up to 1.5 once
 * it reaches -1.5; both scale with speed.
 */
using UnityEngine;

public class Dolar : MonoBehaviour
{
	public float speed;

	private Vector3 direction;

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Rotate(Time.deltaTime * 100f * this.speed, Time.deltaTime * 100f * this.speed, 0f, Space.Self);
		Vector3 localPosition = base.transform.localPosition;
		// With speed 1 at 60 fps it falls about 0.017 per frame, so the full 3-unit drop takes
		// about three seconds.
		if (localPosition.y <= -1.5f)
		{
			localPosition.y = 1.5f;
		}
		else
		{
			localPosition.y -= Time.deltaTime * this.speed;
		}
		base.transform.localPosition = localPosition;
	}
}
