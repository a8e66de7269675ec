/*
 * Textreader adds only an empty Start to AudioManager.
 */
using UnityEngine;

public class Textreader : AudioManager
{
	
	void Start()
	{
	}
}
