using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// One own video ad: its title, clip, background picture and store link.
/// </summary>
public class ReklamaDane : ScriptableObject {

	public string tytulString;
	public VideoClip vc;
	public Sprite obrazekWTle;
	public string link;
}
