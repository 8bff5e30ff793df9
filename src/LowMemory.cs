/*
 * Survives scene loads and unloads unused assets whenever the application reports low memory.
 */
using UnityEngine;

public class LowMemory : MonoBehaviour
{
	private void Start()
	{
		DontDestroyOnLoad(gameObject);
		Application.lowMemory += OnLowMemory;
	}

	private void Update()
	{
	}

	private void OnLowMemory()
	{
		Resources.UnloadUnusedAssets();
	}
}
