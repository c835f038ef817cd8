/*
 * An item type adding nothing to BaseItemScript; its base behavior applies unchanged.
 */
using UnityEngine;

public class PalletSpecialScript : BaseItemScript
{
	
}
