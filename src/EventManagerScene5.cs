/*
 * Shows a series of video textures in a window. Entering a trigger zone animates the window and
 * shows the next texture from TexturesVideoWindow; leaving only animates it. The video is active
 * only while the background is shown, and Back on that screen rewinds the series to its first
 * texture instead of navigating.
 */
using UnityEngine;

public class EventManagerScene5 : EventManager
{
	public EscenaVideo escenaVideo;
	GuiAnimation escenaVideoAnim;
	TexturesVideoWindow texturesVideo;
	
	protected override void Start ()
	{
		base.Start ();
		escenaVideoAnim = escenaVideo.GetComponent<GuiAnimation> ();
		texturesVideo = GetComponent<TexturesVideoWindow> ();
	}
	
	protected override void OnEnable ()
	{
		base.OnEnable ();
		
		TriggerZone.Triggered += showVideoOption;
	}
	
	protected override void OnDisable ()
	{
		base.OnDisable ();
		
		TriggerZone.Triggered -= showVideoOption;
	}

	protected override void Update ()
	{
		base.Update ();
		if (m_background.activeSelf) {
			escenaVideo.ActiveVideo = true;
		} else {
			escenaVideo.ActiveVideo = false;
		}
	}
	
	protected override void showOption (object sender, MyEventArgs e)
	{
		if (e.nameEvent == "Back" && m_background.activeSelf) {
			texturesVideo.index=0;
		} else {
			base.showOption (sender, e);
		}
	}
	
	void showVideoOption (object sender, MyEventArgs e)
	{
		escenaVideoAnim.Activate ();
		if (e.stateEvent) {
			SetTextureVideo ();
		}
		
		
	}
	
	void SetTextureVideo ()
	{
		
		// Once index reaches textures.Length, the last image stays in place.
		if (texturesVideo.index < texturesVideo.textures.Length) {
			escenaVideo.msg.image = texturesVideo.textures [texturesVideo.index];
			texturesVideo.index++;
		}
	}
	
	protected override void checkOrientation (object sender, MyEventArgs e)
	{
		int i;
		if (e.stateEvent) {			
			i = 1;
		} else {
			i = 0;
		}
		escenaVideo.IndexPositionWindow = i;
		base.checkOrientation (sender, e);
	}
}
