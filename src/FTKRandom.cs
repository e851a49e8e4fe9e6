/*
 * Wraps System.Random and records each roll as an int in m_LastRandom, so callers can read it back
 * with LastRandom or compare it with CheckLast.
 */
using System;

public class FTKRandom
{
	public Random m_Random;

	private int m_LastRandom;

	public FTKRandom()
	{
		int seed = new Random().Next();
		m_Random = new Random(seed);
		m_LastRandom = 0;
	}

	public FTKRandom(int _seed)
	{
		m_Random = new Random(_seed);
		m_LastRandom = 0;
	}

	public int LastRandom()
	{
		return m_LastRandom;
	}

	public float NextFloat()
	{
		float roll = (float)m_Random.NextDouble();
		m_LastRandom = (int)(roll * 2.14748365E+09f);
		return roll;
	}

	public int Next()
	{
		m_LastRandom = m_Random.Next();
		return m_LastRandom;
	}

	public int Next(int _min, int _max)
	{
		// Goes through NextFloat so m_LastRandom updates too; the result is in [_min, _max), e.g.
		// (2, 5) with 0.7 gives 2 + (int)2.1 = 4.
		float fraction = NextFloat();
		return _min + (int)(fraction * (_max - _min));
	}

	public bool CheckLast(int _last)
	{
		return _last == m_LastRandom;
	}
}
