/*
 * Applies a two-state toggle: index n colours texts 0 and 2 with toggleTextColor[n], texts 1 and 3
 * with the other colour, and sets the labels from stringText.
 */
using UnityEngine;

public class EventManagerScene4 : EventManager
{
	
	public GUIText[] m_toggleText;
	public Color[] toggleTextColor;

	public GuiLabelText[] labelText;
	public string[] stringText;
	
	/// <summary>
	/// Static, so IndexActivo can be read without an instance and is shared by all instances.
	/// </summary>
	static int m_indexActivo;
	
	public static int IndexActivo {
		get {
			return m_indexActivo;
		}
	}
	
	protected override void ShowToggleOption (MyEventArgs e)
	{
		CheckColorText (e.indexEvent);
	}
	
	void CheckColorText (int n)
	{
		m_indexActivo = n;
		// For n = 1, other is 0 and the labels get stringText[2] and stringText[3].
		int other = (n + 1) % 2;
		m_toggleText [0].color = toggleTextColor [n];
		labelText[0].setText(stringText[2*n]);
		labelText[1].setText(stringText[2*n+1]);
		
		m_toggleText [1].color = toggleTextColor [other];
		
		m_toggleText [2].color = toggleTextColor [n];
		
		labelText[2].setText(stringText[2*n]);
		labelText[3].setText(stringText[2*n+1]);
		m_toggleText [3].color = toggleTextColor [other];
	}
}
