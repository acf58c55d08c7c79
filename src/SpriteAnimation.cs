using UnityEngine;
using System.Collections.Generic;

public class SpriteAnimation : MonoBehaviour {
	
	public MeshRenderer skinRenderer;
	protected Material skinMaterial;
	
	public SpriteCycle idle;
	
	protected Dictionary<string, SpriteCycle> animations;
	
	//name of the current animation found in the animation list
	protected string currentAnimationCycle = string.Empty;
	
	//Use this for initialization
	protected virtual void Start ()
	{
		if (skinRenderer == null)
		{
			Debug.LogError("There is no renderer assigned to this sprite animation!  Terminating");
			// Destroy takes effect at the end of the frame: stop Update until then.
			Destroy (this);
			enabled = false;
			return;
		}
		
		// .material gives this renderer its own material instance, so texture swaps don't affect
		// other objects sharing it.
		skinMaterial = skinRenderer.material;
		
		animations = new Dictionary<string, SpriteCycle>();
		
		animations.Add("idle", idle);
		
		currentAnimationCycle = "idle";
	}
	
	// Update is called once per frame
	void Update ()
	{
		// currentAnimationCycle must be a registered key; an unknown key throws
		// KeyNotFoundException.
		animations[currentAnimationCycle].UpdateFrame();
		skinMaterial.mainTexture = animations[currentAnimationCycle].GetCurrentFrame();
	}
	
	public string CurrentAnimation
	{
		get
		{
			return currentAnimationCycle;
		}
		set
		{
			// An unregistered name throws here; only a registered but null cycle is skipped.
			if(animations[value] != null)
			{
				//Reset the animation to start at 0 instead of resuming 
				animations[currentAnimationCycle].ResetAnimation();
				currentAnimationCycle = value;
			}
		}
	}
}

[System.Serializable]
public class SpriteCycle
{
	//Object containing collection of textures
		//multiple sprites can be on one animation
	//Also contains a rate of play that controls the speed of the animation
	public Texture2D[] sprites;
	public float frameRate;
	public bool loopAnimation = true;
	
	protected float currentIndex;
	
	//Methods to cycle from one texture to the next
	public void UpdateFrame()
	{
		// The index is fractional: frameRate 10 at 0.05 s per frame advances half a frame.
		currentIndex += Time.deltaTime * frameRate;
		
		// Looping wraps the index into 0 to Length; non-looping holds at the last index.
		if(loopAnimation)
			currentIndex = Mathf.Repeat(currentIndex, sprites.Length);
		else
			currentIndex = Mathf.Min(currentIndex, sprites.Length - 1);
	}
	
	public void ResetAnimation()
	{
		currentIndex = 0;
	}
	
	//Methods to reference the current texture of the animation
	public Texture2D GetCurrentFrame()
	{
		// With a single sprite, frame 0 is used whatever the index.
		if (sprites.Length > 1)
        {
            // Rounds the fractional index to the nearest sprite; past the last one's half it rounds
            // back to the first, so each sprite shows equally long.
            return sprites[Mathf.RoundToInt(currentIndex) % sprites.Length];
		}
		else
        {
			return sprites[0];
		}
	}
}
