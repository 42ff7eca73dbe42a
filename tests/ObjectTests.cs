/*
 * Tests the enemy's patrol and chase, a screen label that follows a target, the editor icon
 * scripts and the scythe trap. Each test builds its objects with Scene's helpers, sends Start,
 * OnEnable or OnDrawGizmos as it needs, runs frames, and then checks transforms, the agent's
 * destination, animator flags and the last Gizmos icon.
 */
using UnityEngine;
using Xunit;

/// <summary>The enemy, the labels, the editor icons and the scythe trap.</summary>
public class ObjectTests : Scene {

	Transform playerTransform, nodes;

	Enemy MakeEnemy (Enemy.STATES state) {
		playerTransform = Make ("Player").transform;
		playerTransform.position = new Vector3 (0, 0, 100);
		nodes = Make ("Nodes").transform;
		nodes.position = new Vector3 (-50, 0, 0);
		// Transform does not move children with their parent, so each node's world position is set
		// directly, to (0, 0, 0) and (20, 0, 0).
		for (int i = 0; i < 2; i++) {
			GameObject node = Make ("Node " + i);
			node.transform.position = new Vector3 (20 * i, 0, 0);
			node.transform.parent = nodes;
		}
		GameObject go = Make ("Enemy");
		go.AddComponent<NavMeshAgent> ();
		go.AddComponent<Animator> ();
		Enemy enemy = go.AddComponent<Enemy> ();
		enemy.nodesParent = nodes;
		enemy.body = new Enemy.BodyAI { currentState = state };
		enemy.locomotion = new Enemy.LocomotionAI { player = playerTransform };
		Send ("Start");
		return enemy;
	}

	[Fact]
	public void EnemyStartsOnAWaypointAndPatrols () {
		Enemy enemy = MakeEnemy (Enemy.STATES.WALK);
		NavMeshAgent agent = enemy.GetComponent<NavMeshAgent> ();

		Assert.True (enemy.GetComponent<Animator> ().GetBool ("isWalk"));
		Assert.Equal (nodes, enemy.locomotion.target.parent);
		Assert3 (enemy.locomotion.target.position, enemy.transform.position);
		Assert3 (enemy.transform.position, agent.destination);
		Frame ();
		Assert.Equal (nodes, enemy.locomotion.target.parent);
		Assert3 (enemy.locomotion.target.position, agent.destination);
	}

	[Fact]
	public void EnemyChasesInside10AndGivesUpPast10 () {
		Enemy enemy = MakeEnemy (Enemy.STATES.IDLE);
		NavMeshAgent agent = enemy.GetComponent<NavMeshAgent> ();
		Assert.True (enemy.GetComponent<Animator> ().GetBool ("isIdle"));
		enemy.transform.position = new Vector3 (10, 0, 10);

		// Measured from the enemy at (10, 0, 10), the player is 9 away here, about 9.22 next, and
		// then 11, which is past the 10 in the test's name.
		playerTransform.position = new Vector3 (10, 0, 19);
		Frame ();
		Assert.True (enemy.persigue);
		playerTransform.position = new Vector3 (12, 0, 19);
		Frame ();
		Assert3 (playerTransform.position, agent.destination);
		playerTransform.position = new Vector3 (10, 0, 21);
		Frame ();
		Assert.False (enemy.persigue);
		Assert.Equal (nodes, enemy.locomotion.target.parent);
		Assert3 (enemy.locomotion.target.position, agent.destination);
	}

	/// <summary>The main camera at the origin looking along z, and a label over a target at the given point.</summary>
	ObjectLabelGUITexture MakeLabel (Vector3 target) {
		// The camera's default transform sits at the origin facing +z with a 60 degree field of
		// view, so f = 1 / tan 30° ≈ 1.732.
		Make ("Main Camera", "MainCamera").AddComponent<Camera> ();
		GameObject go = Make ("Label");
		go.AddComponent<GUITexture> ();
		ObjectLabelGUITexture label = go.AddComponent<ObjectLabelGUITexture> ();
		label.target = Make ("Target").transform;
		label.target.position = target;
		return label;
	}

	[Fact]
	public void LabelStandsOverItsTargetWhenTheCameraIsNear () {
		ObjectLabelGUITexture label = MakeLabel (new Vector3 (0, 0, 10));
		Send ("OnEnable");
		Send ("Start");
		Frame ();

		// A point 1 unit above the target at depth 10 projects to y = 0.5 + 0.5 · 1.732 · 1 / 10 ≈
		// 0.587.
		Assert3 (new Vector3 (0.5f, 0.5f + 0.5f * 1.7320508f / 10, 10), label.transform.position);
		Assert.True (label.guiTexture.enabled);
		label.target.position = new Vector3 (0, 0, 13);
		Frame ();
		Assert.False (label.guiTexture.enabled);
	}

	[Fact]
	public void LabelKeepsInsideTheBorderAndOnTheCamerasFloor () {
		ObjectLabelGUITexture label = MakeLabel (new Vector3 (8, 3, 1));
		label.clampToScreen = true;
		label.useYdistance = true;
		Send ("Start");
		Frame ();

		// Unclamped, x would be 0.5 + 0.5 · 1.732 · 8 / (1.333 · 1) ≈ 5.70, so the clamp pins it
		// to 0.95.
		Assert.Equal (0.95f, label.transform.position.x, 3);
		// With useYdistance set, the target is hidden 3 above the camera and shown at 1.5.
		Assert.False (label.guiTexture.enabled);
		label.target.position = new Vector3 (8, 1.5f, 1);
		Frame ();
		Assert.True (label.guiTexture.enabled);
	}

	[Fact]
	public void GizmosDrawTheirIconsAtTheObject () {
		GameObject flag = Make ("Flag");
		flag.transform.position = new Vector3 (1, 2, 3);
		flag.AddComponent<GuizmosIcon> ();
		flag.SendMessage ("OnDrawGizmos");
		Assert.Equal ("flag_green.png", Gizmos.lastIcon);
		Assert3 (flag.transform.position, Gizmos.lastIconPosition);

		CameraNode node = Make ("Camera Node").AddComponent<CameraNode> ();
		// Object.name can be set, so a bare Texture can carry the file name that CameraNode is
		// expected to draw.
		node.tex = new Texture { name = "camera.png" };
		node.gameObject.SendMessage ("OnDrawGizmos");
		Assert.Equal ("camera.png", Gizmos.lastIcon);
	}

	[Fact]
	public void ScytheTrapCanBeAddedAndRun () {
		GameObject trap = Make ("Scythe Trap");
		trap.AddComponent<ScytheTrap> ();
		Send ("Start");
		Frame ();
		// This only shows that Start and one frame run without an exception.
		Assert.NotNull (trap.GetComponent<ScytheTrap> ());
	}
}
