using System.Collections;
using System.IO;
using System.Threading;

/// <summary>
/// Writes one file on a worker thread, creating its folder.
/// </summary>
public class FileSaveJob
{
    private string completeRoute;
    private byte[] data;
    private volatile bool done;

    public void SetData(string completeRoute, byte[] data)
    {
        this.completeRoute = completeRoute;
        this.data = data;
    }

    public void Start()
    {
        new Thread(Write).Start();
    }

    void Write()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(completeRoute));
        File.WriteAllBytes(completeRoute, data);
        done = true;
    }

    /// <summary>
    /// Ends when the file is written.
    /// </summary>
    public IEnumerator WaitFor()
    {
        while (!done)
            yield return null;
    }
}
