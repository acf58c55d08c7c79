using UnityEngine;

public class PlayerAnimation : SpriteAnimation
{
    public SpriteCycle breakerBeam;
	
	protected override void Start ()
	{
		base.Start();
		
        // Added after base.Start, which creates the dictionary and registers idle.
        animations.Add("breakerBeam", breakerBeam);
	}
}
