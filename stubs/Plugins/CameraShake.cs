// Stand-in for the camera shake asset (ThinksquirrelSoftware.Utilities.CameraShake): a small
// replacement. Shake() shakes the object of every CameraShake for a moment, then puts it back.
using System.Collections;
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
	public class CameraShake : MonoBehaviour
	{
		private bool m_shaking;

		public static void Shake()
		{
			foreach (CameraShake shake in FindObjectsOfType(typeof(CameraShake)))
			{
				if (!shake.m_shaking) shake.StartCoroutine(shake.ShakeFor(0.3f));
			}
		}

		private IEnumerator ShakeFor(float seconds)
		{
			m_shaking = true;
			Vector3 rest = transform.localPosition;
			for (float t = 0f; t < seconds; t += Time.deltaTime)
			{
				transform.localPosition = rest + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0f);
				yield return null;
			}
			transform.localPosition = rest;
			m_shaking = false;
		}
	}
}
