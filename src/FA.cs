/*
 * Starts a Flurry analytics session on Awake with all logging turned on, passing the per-platform
 * keys set in the Inspector.
 */
using UnityEngine;
using Analytics;

public class FA : MonoBehaviour
{
	[Header("Flurry Settings")]
	[SerializeField] private string _iosApiKey = string.Empty;
	[SerializeField] private string _androidApiKey = string.Empty;

	void Awake()
	{
		IAnalytics analytics = MonoSingleton<Flurry>.Instance;
		analytics.SetLogLevel( LogLevel.All );
		analytics.StartSession( _iosApiKey, _androidApiKey );
	}

	//---UTILS METHODS------------------------------------

	[System.Diagnostics.Conditional( "UNITY_EDITOR" )]
	private void Assert( bool condition, string message, Object context )
	{
		// The Conditional attribute strips calls to this method outside the editor. A false
		// condition logs the message against the context object.
		if ( condition )
		{
			return;
		}
		Debug.LogError( message, context );
	}

	[System.Diagnostics.Conditional( "UNITY_EDITOR" )]
	private void AssertNotNull( object target, string message, Object context )
	{
	}


}
