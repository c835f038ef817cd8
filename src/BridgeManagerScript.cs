/*
 * Completes the bridge puzzle on world 1 level 6. Each frame it checks the sealed flags of the two
 * outlines, and once both pieces are sealed and neither is held, it loads the drive-to-goal dialog
 * a single time, using TouchManager.Phase1 as the once-only flag.
 */
using UnityEngine;

public class BridgeManagerScript : MonoBehaviour {

	public LapTimeManagerScript LapTimeManager;
	public BridgePart1Script ScriptForBridgePart1;
	public BridgePart2Script ScriptForBridgePart2;
	public BridgePart1OutlineScript ScriptForBridgePart1Outline;
	public BridgePart2OutlineScript ScriptForBridgePart2Outline;

	public void Awake() {
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
	}

	public void Update() {
		if(LapTimeManager.WorldNumber == 1) {
			if(LapTimeManager.LevelNumber == 6) {
					// Either pairing counts: piece 1 in outline 1 with piece 2 in outline 2, or
					// the two pieces swapped.
					if( (ScriptForBridgePart1Outline.BridgePart1IsSealed == true && ScriptForBridgePart2Outline.BridgePart2IsSealed == true) || (ScriptForBridgePart1Outline.BridgePart2IsSealed == true && ScriptForBridgePart2Outline.BridgePart1IsSealed == true) ) {
							if(ScriptForBridgePart1.IsGrabbed == false && ScriptForBridgePart2.IsGrabbed == false) {
								if(LapTimeManager.TouchManager.Phase1 == false) {
									LapTimeManager.TouchManager.Phase1 = true;
									LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
								}
							}
					}
			}
		}
	}

}
