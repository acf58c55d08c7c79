using UnityEngine;

public class BuildingAnimation : SpriteAnimation
{
	public SpriteCycle defeated;
	
	protected override void Start ()
    {
		base.Start();

        // Added after base.Start, which creates the dictionary and registers idle.
        animations.Add("defeated", defeated);
	}
}
