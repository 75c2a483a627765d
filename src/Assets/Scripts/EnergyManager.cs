using UnityEngine;
using System;

public class EnergyManager : MonoBehaviour {
	public float Energy;
	public DateTime EnergyLastUpdate;

	public Sprite[] StatusSprites;
	public Sprite CurrentSprite;

	// Nachdem wie viel Minuten rundet Energie um 1 Punkt zu.
	// Dann muss man den Wert immer beim Save speichern.
    static int ENERGY_POINT_INCREASE_MINUTES = 3;

	// Energie verbrauch pro Rennen.
    static float ENERGY_CONSUMPTION_PER_RACE = 3.125f; // 32 Rennen.

	void Update () {
		// Er berecnet den neuen Energy-Wert.
		// Startet er ein neues Rennen (oder alte Rennen geladen wird)
		// dann muss der neue Wert an "Energie" oder "Energylastupdate" gespeichert werden.
		if (Energy < 100) {
			DateTime now = DateTime.UtcNow;

			double time = (now - EnergyLastUpdate).TotalMinutes;
			Energy += (float)time / ENERGY_POINT_INCREASE_MINUTES;

			if (Energy > 100) {
				Energy = 100; 
			}

			EnergyLastUpdate = now;
		} else {
			EnergyLastUpdate = DateTime.UtcNow;	
		}

		// Ladet die jetzige Sprite.
		GetCurrentSprite ();
	}

	public bool CheckStartRace()
	{
		if (Energy > ENERGY_CONSUMPTION_PER_RACE) {
			return true;
		}
		
		return false;
	}
		
	public void StartRace()
	{
		Energy = Energy - ENERGY_CONSUMPTION_PER_RACE;
	}

	public Sprite GetCurrentSprite()
	{
		if (Energy < ENERGY_CONSUMPTION_PER_RACE) {
			CurrentSprite = this.StatusSprites [0];
		} else {
			CurrentSprite = this.StatusSprites [1 + Mathf.FloorToInt ((Energy - ENERGY_CONSUMPTION_PER_RACE) * ((StatusSprites.Length - 2) / (100 - ENERGY_CONSUMPTION_PER_RACE)))];
		}
		return CurrentSprite;
	}
}
