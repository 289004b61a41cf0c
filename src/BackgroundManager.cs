/*
 * Drives the "_Col" and "_T" colours of a shared material from the color1 palette. Update eases
 * them 10% per frame toward entry current and the next entry, wrapping at the end. Desaturate pins
 * both to the desat colours and blocks easing until Saturate.
 */
using UnityEngine;

public class BackgroundManager : MonoBehaviour {

	public Color[] color1;
	public Material mat;

	public BackgroundManager other;

	private int current;

	public Color desat1;
	public Color desat2;
	private bool block;

	public void Init(int i){
		this.current = i;
		mat.SetColor("_Col",color1[i]);
		// With four colours and i = 3, "_T" takes index (3+1)%4 = 0.
		mat.SetColor("_T",color1[(i+1)%color1.Length]);
	}

	public void Init(){
		this.current = other.current;
		mat.SetColor("_Col",color1[current]);
		mat.SetColor("_T",color1[(current+1)%color1.Length]);
	}

	void Update(){
		if(!block){
			mat.SetColor("_Col",Color.Lerp(mat.GetColor("_Col"),color1[current],0.1f));
			mat.SetColor("_T",Color.Lerp(mat.GetColor("_T"),(color1[(current+1)%color1.Length]),0.1f));
		}
	}

	public void Desaturate(){
		mat.SetColor("_Col",desat1);
		mat.SetColor("_T",desat2);
		block = true;
	}

	public void Saturate(){
		block = false;
		mat.SetColor("_Col",color1[current]);
		mat.SetColor("_T",color1[(current+1)%color1.Length]);
	}

	/// <summary>
	/// Only the index changes, so Update then eases toward the new colours.
	/// </summary>
	public void ChangeColor(int i){
		this.current = i;
	}
}
