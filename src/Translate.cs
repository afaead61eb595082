/*
 * Each frame, spins and then moves the attached object by fixed amounts set in the Inspector.
 */
using UnityEngine;

public class Translate : MonoBehaviour
{
    public float RotationSpeedX;
    public float RotationSpeedY;
    public float RotationSpeedZ;
    public float TranslationSpeedX;
    public float TranslationSpeedY;
    public float TranslationSpeedZ;

	// Use this for initialization
	void Start () 
    {
	}
        
	// Update is called once per frame
	void Update () 
    {
        // Degrees per frame about local axes, not scaled by Time.deltaTime.
        transform.Rotate(RotationSpeedX, RotationSpeedY, RotationSpeedZ);
        // Runs after the rotation, so the move follows the newly rotated local axes.
        transform.Translate(TranslationSpeedX, TranslationSpeedY, TranslationSpeedZ);
    }
}
