/*
 * Player progress that Global saves to and loads from XML; the field initialisers supply the
 * defaults for a new player.
 */
using System;
using System.Xml.Serialization;

[Serializable]
public class PersistentPlayerData
{
	public PersistentPlayerData ()
	{
	}

	public int TimesPlayed = 0;
	public LevelType HighestLevel;
	public int Nitros = 5;
	public float[] BestTimes = new float[] {100.0f,200.0f,300.0f,400.0f,500.0f};
	public bool DisplayRatePanel=true;
}
