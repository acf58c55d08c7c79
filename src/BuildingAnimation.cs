using UnityEngine;

public class BuildingAnimation : SpriteAnimation
{
	public SpriteCycle defeated;
	
	protected override void Start ()
    {
		base.Start();

        // Added after base.Start, which creates the dictionary and registers idle; without a renderer it
        // creates none and this one stops too.
        if (animations == null)
            return;
        animations.Add("defeated", defeated);
	}
}
