/*
 * Start and Update are both empty, so this component performs no work.
 */
using UnityEngine;

public class text : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
