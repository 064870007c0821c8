using UnityEngine;

public class MrygajaceRobakiLight : MonoBehaviour
{
	private float i = 45f;

	private float k = 1f;

	private float z = -1f;

	private void Start()
	{
	}

	private void Update()
	{
		this.i += this.k;
		// The direction flips every 91 frames, so the sweep's timing depends on the frame rate
		// while its speed does not.
		if (this.i > 90f)
		{
			if (this.z > 0f)
			{
				this.z = -1f;
			}
			else
			{
				this.z = 1f;
			}
			this.i = 0f;
		}
		base.transform.Rotate(0f, 90f * Time.deltaTime * this.z, 0f);
	}
}
