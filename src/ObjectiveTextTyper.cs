/*
 * Reveals a UI Text's starting content one character at a time, waiting letterSpeed seconds per
 * character and playing the clip whenever the AudioSource is idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveTextTyper : MonoBehaviour
{
	Text textComp;
	string whatText;
	public float letterSpeed = 0.05f;
	AudioSource source;
	public AudioClip clip;	

	void Start()
	{
		textComp = GetComponent<Text>();

		if (GetComponent<AudioSource>() != null)
		{
			source = GetComponent<AudioSource>();
		}
		else
		{
			// Adding an AudioSource when none exists means source is never null inside TypeText.
			gameObject.AddComponent<AudioSource>();
			source = GetComponent<AudioSource>();
		}

		whatText = textComp.text;
		StartCoroutine(TypeText());
	}

	IEnumerator TypeText()
	{
		textComp.text = string.Empty;
		foreach(char letter in whatText.ToCharArray())
		{
			// Playing only while idle keeps clips from stacking on every letter.
			if(!source.isPlaying)
			{
				source.PlayOneShot(clip);
			}			
			textComp.text += letter;
			yield return new WaitForSeconds(letterSpeed);
		}
	}
}
