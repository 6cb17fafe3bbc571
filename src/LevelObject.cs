/*
 * An asset with one level's display data, its unlock cost in stars, its time targets and its
 * totals of enemies, guns, secrets and barrels.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu]
public class LevelObject : ScriptableObject {
    public Sprite levelSprite;
	[Header("Level Parameters")]
	public string levelName = "The Testing Level 1";
	public int starsNeededtoUnlock = 2;
	public int allEnimes = 1;
	public float fastTimeInSeconds = 60f;
	public float sloothTimeInSeconds = 120f;
	public int allGuns = 1;
	public int allSecrets = 1;
	public int allBarrels = 1;
}
