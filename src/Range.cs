/*
 * A serializable minimum and maximum pair, both zero by default, exposed read-only along with
 * their span and a tab-separated text form.
 */
using UnityEngine;

[System.Serializable]
public class Range
{
	
	public float m_min;
	public float m_max;
	
	public Range()
	{
		m_min = 0.0f;
		m_max = 0.0f;
	}
	
	public Range(float min, float max)
	{
		m_min = min;
		m_max = max;
	}
	
	public float Span
	{
		get
		{
			return m_max-m_min;
		}
	}
	
	public float Min
	{
		get
		{
			return m_min;
		}
	}
	
	public float Max
	{
		get
		{
			return m_max;
		}
	}
	
	public override string ToString()
	{
		return "Max:\t"+Max+"\tMin:\t"+Min;
	}
}
