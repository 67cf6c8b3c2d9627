/*
 * Runs a FileSaveJob for one path and byte array. It keeps its object alive across scene loads
 * until the job's WaitFor coroutine finishes, then destroys the object.
 */
using System.Collections;
using UnityEngine;

public class SaveFileCoroutine : MonoBehaviour
{
	private FileSaveJob job;

	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void SetDataAndStart(string completeRoute, byte[] data)
	{
		job = new FileSaveJob();
		job.SetData(completeRoute, data);
		job.Start();
		StartCoroutine(Wait());
	}

	public IEnumerator Wait()
	{
		yield return StartCoroutine(job.WaitFor());
		Destroy(gameObject);
	}
}
