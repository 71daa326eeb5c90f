// Stand-in for the ad network and the store, on the object tagged ads_obj: it shows the banner, and
// the store always answers that remove ads is not purchased.
using UnityEngine;

public class ads_manager : MonoBehaviour
{
	public void show_fb_custom_banner ()
	{
		Host.show ("banner shown");
	}

	public void buy_remove_ads ()
	{
		Host.show ("store: remove ads not purchased");
	}
}
