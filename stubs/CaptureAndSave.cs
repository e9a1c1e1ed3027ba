/*
 * Stand-in for the CaptureAndSave plug-in, which saves the screen to the phone's gallery. The
 * phone and the renderer are not rebuilt: it writes a blank placeholder PNG into an album folder
 * under Application.persistentDataPath and prints where.
 */
using System.IO;
using UnityEngine;

public class CaptureAndSave : MonoBehaviour
{
	int saved;

	public void CaptureAndSaveToAlbum()
	{
		string path = Path.Combine(Application.persistentDataPath, "album", "photo" + ++saved + ".png");
		Engine.SavePlaceholderImage(path);
		Engine.Print("album " + path);
	}
}
