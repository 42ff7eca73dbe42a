/*
 * Walks a NavMeshAgent between random child waypoints of nodesParent. It switches to chasing the
 * player when the player is within 10 units and goes back to patrolling when the player is more
 * than 10 away. Start collects the waypoints, caches the agent and Animator, sets the Animator's
 * starting bool and places the enemy on a random waypoint. Update then picks a fresh waypoint
 * whenever the enemy gets within 4 units of the current one.
 */
using UnityEngine;
using System.Collections.Generic;
public class Enemy : MonoBehaviour
{

	public Transform nodesParent;
	List<Transform> nodes;

	public BodyAI body;
	
	//walk
	public LocomotionAI locomotion;
	
	/// <summary>
	/// True while chasing; locomotion.target then holds the player transform.
	/// </summary>
	public bool persigue;

	public enum STATES { IDLE, WALK }


	[System.Serializable]
	public class BodyAI
	{
		[HideInInspector]
		public Animator
				animator;
		
		public STATES
				currentState = STATES.WALK;
		
	}
	[System.Serializable]
	public class LocomotionAI
	{
		public Transform
				target;
		
		[HideInInspector]
		public NavMeshAgent
				agent;
		
		public Transform
				player;

		public Vector3 
				lastPos = Vector3.zero;
	}

	// Use this for initialization
	void Start ()
	{
		nodes = new List<Transform> ();
		// Must run before any random pick, because every pick indexes nodes and an empty list
		// makes nodes[aux] throw.
		CheckNodes ();
		
		// Grab the navmeshagent
		if (gameObject.GetComponent<NavMeshAgent>())
			locomotion.agent = gameObject.GetComponent<NavMeshAgent>();
		
		// Grab the animator
		if (gameObject.GetComponent<Animator>())
			body.animator = gameObject.GetComponent<Animator>();
			
		// if there is a default state then set it
		if(body.currentState == STATES.IDLE)
		{
			body.animator.SetBool("isIdle", true);
		}
		else if(body.currentState == STATES.WALK)
		{
			body.animator.SetBool("isWalk", true);
		}
		
		//Setting the target position to the waypoint
		int aux = Random.Range(0, nodes.Count);
		locomotion.target = nodes[aux];

		if(locomotion.target != null)
		{
			locomotion.agent.SetDestination(locomotion.target.position);
		}

		transform.position = locomotion.target.position;
	}

	void CheckNodes()
	{
		// GetComponentsInChildren includes the parent's own transform as well as deeper
		// descendants, which is why the parent is skipped below.
		Transform[] t = nodesParent.GetComponentsInChildren<Transform>();
		
		foreach (Transform node in t)
		{
			if (node != nodesParent)
				nodes.Add(node);
		}
	}
	
	
	// Update is called once per frame
	void Update ()
	{

		if(!persigue)
		{
			if((Vector3.Distance(transform.position,locomotion.target.position)<4f))
			{
				int aux = Random.Range(0, nodes.Count);
				locomotion.target = nodes[aux];
				locomotion.agent.SetDestination(locomotion.target.position);
			}
			else if((Vector3.Distance(transform.position,locomotion.player.position)<10f))
			{
				persigue=true;
				locomotion.target=locomotion.player;
				locomotion.agent.SetDestination(locomotion.player.position);
			}
		}
		else
		{
			// Re-targets every frame because the player keeps moving.
			locomotion.agent.SetDestination(locomotion.target.position);
			if((Vector3.Distance(transform.position,locomotion.player.position)>10f))
			{
				persigue=false;
				int aux = Random.Range(0, nodes.Count);
				locomotion.target = nodes[aux];
				locomotion.agent.SetDestination(locomotion.target.position);
			}
		}
	}
}
