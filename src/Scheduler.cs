/*
 * Queues activation, deactivation and enable or disable requests from timed nodes and carries them
 * out in Update. Object activation and deactivation are spread over frames, at most
 * MAX_ACTIVATE_CHUNK of each per Update, while behaviour and renderer requests are applied all at
 * once. Within one Update, activations run before deactivations, so an object both activated and
 * deactivated in the same pass ends inactive. Being a static class, it gets no Unity callbacks, so
 * Update must be called by its owner once per frame.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Scheduler
{
	static List<GameObject> activate = new List<GameObject> ();
	static List<GameObject> deactivate = new List<GameObject> ();
	
	static List<Behaviour> enable = new List<Behaviour> ();
	static List<Behaviour> disable = new List<Behaviour> ();
	
	static List<Renderer> enableRenderers = new List<Renderer> ();
	static List<Renderer> disableRenderers = new List<Renderer> ();
	
	/// <summary>
	/// Example: 45 queued activations are applied as 20, 20 and 5 over three Updates.
	/// </summary>
	const int MAX_ACTIVATE_CHUNK = 20;
	
	public static void Enable (Behaviour component)
	{
		enable.Add (component);
	}
	
	public static void Disable (Behaviour component)
	{
		disable.Add (component);
	}

	public static void EnableRenderers (GameObject target, bool recursive = true)
	{
		// Non-recursive mode queues only the renderer on target itself, if it has one.
		if (!recursive) {
			Renderer renderer = target.GetComponent<Renderer> ();
			if (renderer) {
				enableRenderers.Add (renderer);
			}
			
			return;
		}
		
		// Includes inactive objects: Active's Enter runs while its object's activation is still
		// queued, so the object is inactive here.
		foreach (Renderer r in target.GetComponentsInChildren<Renderer>(true)) {
			enableRenderers.Add (r);
		}
	}
	
	public static void DisableRenderers (GameObject target, bool recursive = true)
	{
		if (!recursive) {
			Renderer renderer = target.GetComponent<Renderer> ();
			if (renderer) {
				disableRenderers.Add (renderer);
			}
			
			return;
		}
		
		// Without the true flag, renderers under inactive objects are not returned, so they are
		// not queued for disabling.
		foreach (Renderer r in target.GetComponentsInChildren<Renderer>()) {
			disableRenderers.Add (r);
		}
	}
	
	public static void Activate (Transform target, bool recursive = true)
	{
		if (!recursive) {
			activate.Add (target.gameObject);
			return;
		}
		
		// Children are queued depth first before their parent, so the subtree becomes active in
		// the hierarchy only once the root, queued last, is activated.
		foreach (Transform child in target) {
			Activate (child, true);
		}
		
		activate.Add (target.gameObject);
	}
	
	public static void Deactivate (Transform target, bool recursive = true)
	{
		if (!recursive) {
			deactivate.Add (target.gameObject);
			return;
		}
		
		// Deactivation also queues children first, so the root goes inactive last.
		foreach (Transform child in target) {
			Deactivate (child, true);
		}

		deactivate.Add (target.gameObject);
	}
	
	public static void Update ()
	{
		// Activate objects

		int count = activate.Count;
		
		if (count > MAX_ACTIVATE_CHUNK) {
			count = MAX_ACTIVATE_CHUNK;
		}
		
		for (int i=0; i<count; i++) {
			activate [i].SetActive (true);
		}
		
		// Removing the processed front of the list keeps the queue order; the rest waits for the
		// next Update.
		activate.RemoveRange (0, count);

		for (int i=0; i<enable.Count; i++) {
			enable [i].enabled = true;
		}
		// Behaviours and renderers are not chunked; each of these queues is emptied on every
		// Update.
		enable.Clear ();

		for (int i=0; i<enableRenderers.Count; i++) {
			enableRenderers [i].enabled = true;
		}
		enableRenderers.Clear ();

		// Deactivate objects

		count = deactivate.Count;
		
		if (count > MAX_ACTIVATE_CHUNK) {
			count = MAX_ACTIVATE_CHUNK;
		}
		
		for (int i=0; i<count; i++) {
			deactivate [i].SetActive (false);
		}
		
		deactivate.RemoveRange (0, count);

		for (int i=0; i<disable.Count; i++) {
			disable [i].enabled = false;
		}
		disable.Clear ();

		for (int i=0; i<disableRenderers.Count; i++) {
			disableRenderers [i].enabled = false;
		}
		disableRenderers.Clear ();
	}
}
