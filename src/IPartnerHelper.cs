/*
 * Base component for ad partner helpers, with empty virtual setup and content-request hooks and
 * flags that subclasses set.
 */
using UnityEngine;

public class IPartnerHelper : MonoBehaviour {

	protected bool waitMonetization = false;
	public bool inited = false;

	public virtual void initPartner(string uid)
	{

	}
	public virtual void createAndRequestContext(bool needNow = false)
	{
		
	}


	void Awake()
	{
		//Don't Destroy
		GameObject.DontDestroyOnLoad(this.transform.gameObject);
	}


	/// <summary>
	/// Subclasses store the user id here in initPartner.
	/// </summary>
	protected string _uid = string.Empty;

}
