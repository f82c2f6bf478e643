/*
 * Routes trigger hits by tag: enemies cost the player 10 seconds, coins add 25, sacks add 100 and
 * clocks add 10 seconds. Each handled collider's parent carries the Enemy or PowerUp component
 * whose CallDestroy takes the object off the road.
 */
using UnityEngine;

public class PlayerHitScanner : MonoBehaviour
{
	public Player player;

	private void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "Enemy")
		{
			collider.transform.parent.GetComponent<Enemy>().CallDestroy();
			this.player.ApplyDamage();
		}
		else if (collider.gameObject.tag == "Coin")
		{
			this.player.AddCoin();
			collider.transform.parent.GetComponent<PowerUp>().CallDestroy();
		}
		else if (collider.gameObject.tag == "Sack")
		{
			this.player.AddSack();
			collider.transform.parent.GetComponent<PowerUp>().CallDestroy();
		}
		else if (collider.gameObject.tag == "Clock")
		{
			this.player.AddClock();
			collider.transform.parent.GetComponent<PowerUp>().CallDestroy();
		}
	}
}
