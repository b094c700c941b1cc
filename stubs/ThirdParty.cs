// Stand-ins for the third-party scripts the game uses, with only the members its scripts and the
// example call. The camera and the two input controllers are not rebuilt: their enabled state is
// all that is used. AdmobVNTIS_Interstitial stands in for an ad service, which is not rebuilt.
using UnityEngine;

public class AS_ActionCamera : MonoBehaviour
{
}

public class FPSInputController : MonoBehaviour
{
}

public class FPSInputControllerMobile : MonoBehaviour
{
}

/// <summary>The dinosaurs' damage component: a lethal hit counts a kill and destroys the dinosaur.</summary>
public class DamageManager : MonoBehaviour
{
	public static int kills;
	public int hp = 100;

	public void ApplyDamage(int damage)
	{
		hp -= damage;
		if (hp <= 0)
		{
			kills++;
			Destroy(gameObject);
		}
	}
}

/// <summary>Shows no ad: it records and reports each interstitial asked for.</summary>
public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public int shown;

	public void showInterstitial()
	{
		shown++;
		Debug.Log("Interstitial shown");
	}
}
