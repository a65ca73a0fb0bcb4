/*
 * Tests the reusable library parts: camera chasing, raycast shooting, fuzzy membership and
 * operators, perceptron networks and pattern files, perception stims between agents, dialog XML, a
 * finite-state machine, angle helpers, merged input, quality levels and Play Games calls.
 * Scene-based tests start with Setup.Fresh and advance time with Engine, while the maths tests
 * call static functions directly. NeuronUnit.ActivationFunction, Dialog.Language and
 * Dialog.DisplaySubtitles are static. Tests that change them put the values back in finally
 * blocks, so a failing assertion does not leak settings into other tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Unity.Custom.AI.FuzzyLogic;
using Unity.Custom.AI.NeuralNetworks;
using Unity.Custom.AI.Perception;
using Unity.Custom.Dialog;
using Unity.Custom.FSM;
using Unity.Custom.General;
using GooglePlayGames;
using Xunit;

public class LibraryTests
{
	/// <summary>
	/// Records the damage and source of the last hit, so the bullet test can tell which shootable
	/// was struck; Damage stays 0 if it never is.
	/// </summary>
	class Target : ShootableComponent
	{
		public float Damage;
		public object Source;

		public override void OnHit(float damage, object source)
		{
			Damage = damage;
			Source = source;
		}
	}

	[Fact]
	public void ChaseCameraClosesOnDestinationAndStops()
	{
		Setup.Fresh();
		ChaseCamera chase = Setup.Add<ChaseCamera>(Vector3.zero);
		chase.Destination = new GameObject();
		chase.Destination.transform.position = new Vector3(0, 0, 10);
		chase.Speed = 5;
		chase.StopDistance = 1;
		// At Speed 5 the camera covers 5 of the 10 units in 1 s. Five more seconds would
		// overshoot, but it stops at StopDistance 1 from the target, at z 9 to 9.1.
		Engine.Run(1, 0.02f);
		Assert.Equal(5, chase.transform.position.z, 2);
		Engine.Run(5, 0.02f);
		Assert.InRange(chase.transform.position.z, 9, 9.1f);
	}

	[Fact]
	public void FireBulletHitsTheNearestShootableOnly()
	{
		Setup.Fresh();
		Target near = Setup.Add<Target>(new Vector3(0, 0, 5));
		near.gameObject.AddComponent<BoxCollider>();
		Target far = Setup.Add<Target>(new Vector3(0, 0, 9));
		far.gameObject.AddComponent<BoxCollider>();
		// Both boxes lie on +z, at 5 and 9. The forward ray strikes only the nearer one, passing
		// on damage 7 and the source object, and the far target keeps Damage 0.
		RaycastHit hit = BulletManager.FireBullet(Vector3.zero, Vector3.forward, 100, 7, "gun");
		Assert.Same(near.gameObject, hit.collider.gameObject);
		Assert.Equal(7, near.Damage);
		Assert.Equal("gun", near.Source);
		Assert.Equal(0, far.Damage);
		Assert.Null(BulletManager.FireBullet(Vector3.zero, Vector3.right, 100, 7, "gun").collider);
		// The box at z 5 has Unity's default collider size of 1, so its front face is at 4.5 and a
		// range of 4 falls short.
		Assert.Null(BulletManager.FireBullet(Vector3.zero, Vector3.forward, 4, 7, "gun").collider);
		Assert.True(BulletManager.HasClearShot(Vector3.zero, near.gameObject, 10));
		// The near box blocks the far target even with range 20. For the near target, a range of
		// 5, equal to its distance, is not enough.
		Assert.False(BulletManager.HasClearShot(Vector3.zero, far.gameObject, 20));
		Assert.False(BulletManager.HasClearShot(Vector3.zero, near.gameObject, 5));
	}

	[Fact]
	public void FuzzyGradesStayWithinTheirBoundsAndOperatorsCombineThem()
	{
		// GradeMembership rises linearly from 0 at 2 to 1 at 6, so 4 gives (4-2)/(6-2) = 0.5, and
		// values outside are held at 0 or 1. ReverseGradeMembership is its mirror image.
		Assert.Equal(new float[] { 0, 0.5f, 1 }, new float[] { FuzzyLogic.GradeMembership(1, 2, 6), FuzzyLogic.GradeMembership(4, 2, 6), FuzzyLogic.GradeMembership(7, 2, 6) });
		Assert.Equal(new float[] { 1, 0.5f, 0 }, new float[] { FuzzyLogic.ReverseGradeMembership(1, 2, 6), FuzzyLogic.ReverseGradeMembership(4, 2, 6), FuzzyLogic.ReverseGradeMembership(7, 2, 6) });
		// The triangle peaks at 5 over 0–10, so 2.5 and 7.5 give 0.5. The trapezoid rises over
		// 0–2, is flat at 1 over 2–4 and falls over 4–6.
		Assert.Equal(new float[] { 0, 0.5f, 1, 0.5f, 0 }, new float[] { FuzzyLogic.TriangularMembership(-1, 0, 5, 10), FuzzyLogic.TriangularMembership(2.5f, 0, 5, 10),
			FuzzyLogic.TriangularMembership(5, 0, 5, 10), FuzzyLogic.TriangularMembership(7.5f, 0, 5, 10), FuzzyLogic.TriangularMembership(12, 0, 5, 10) });
		Assert.Equal(new float[] { 0, 0.5f, 1, 0.5f, 0 }, new float[] { FuzzyLogic.TrapezoidMembership(-1, 0, 2, 4, 6), FuzzyLogic.TrapezoidMembership(1, 0, 2, 4, 6),
			FuzzyLogic.TrapezoidMembership(3, 0, 2, 4, 6), FuzzyLogic.TrapezoidMembership(5, 0, 2, 4, 6), FuzzyLogic.TrapezoidMembership(7, 0, 2, 4, 6) });
		// 5 is halfway through 0–10, and 0.5 to the power 2 gives 0.25.
		Assert.Equal(0.25f, FuzzyLogic.QuadraticMembership(5, 0, 10, 2));
		// AND takes the smaller grade, OR the larger, NOT is 1 - x, and PLUS averages:
		// (0.25+0.75)/2 = 0.5. The array version averages too and gives 0 for null.
		Assert.Equal(new float[] { 0.25f, 0.75f, 0.75f, 0.5f }, new float[] { FuzzyLogic.FuzzyAND(0.25f, 0.75f), FuzzyLogic.FuzzyOR(0.25f, 0.75f), FuzzyLogic.FuzzyNOT(0.25f), FuzzyLogic.FuzzyPLUS(0.25f, 0.75f) });
		Assert.Equal(0.5f, FuzzyLogic.FUZZYPLUS(new float[] { 0.25f, 0.5f, 0.75f }));
		Assert.Equal(0, FuzzyLogic.FUZZYPLUS(null));
	}

	[Fact]
	public void SingleLayerPercepteronLearnsAndFromAPatternFile()
	{
		string file = Path.GetTempFileName();
		// Pattern file format: "//" comment lines and blank lines are skipped, and each pattern is
		// comma-separated inputs, "=", then outputs. The four AND rows give 4 patterns.
		File.WriteAllText(file, "// inputs = output\n0,0=0\n0,1=0\n\n1,0=0\n1,1=1\n");
		PatternSet and = new PatternSet();
		and.LoadPatternSet(file);
		Assert.Equal(4, and.Patterns.Count);
		File.WriteAllText(file, "0.5,1.25=0.75\n");
		System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
		// Under de-DE the comma is the decimal separator, so "0.5" reads as 0.5 only if the loader
		// parses culture-independently. The old culture is restored even if loading throws.
		System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		PatternSet decimals = new PatternSet();
		try
		{
			decimals.LoadPatternSet(file);
		}
		finally
		{
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;
		}
		Assert.Equal(new float[] { 0.5f, 1.25f, 0.75f }, new float[] { decimals.Patterns[0].Input[0], decimals.Patterns[0].Input[1], decimals.Patterns[0].Output[0] });
		// The McCulloch-Pitts step with threshold 1.5 matches the AND table once trained. Sigmoid
		// is restored afterwards because the setting is static and shared.
		NeuronUnit.ActivationFunction = NeuronUnit.ACTIVATION_MCP;
		NeuronUnit.Threshold = 1.5f;
		try
		{
			SingleLayerPercepteron slp = new SingleLayerPercepteron(2, 1);
			slp.TrainNetwork(and, 100);
			foreach (Pattern p in and.Patterns)
			{
				slp.SetInputValues(p.Input.ToArray());
				Assert.Equal(p.Output[0], slp.OutputLayer.UnitsInLayer[0].Activation);
			}
		}
		finally
		{
			NeuronUnit.ActivationFunction = NeuronUnit.ACTIVATION_STIGMOID;
		}
	}

	[Fact]
	public void PercepteronsTrainTradeWeightsAndAreSavedAndLoaded()
	{
		MultiLayerPercepteron mlp = new MultiLayerPercepteron(2, 2, 1);
		List<float> before = mlp.GetAllWeights();
		// A 2-2-1 network has 2×2 input-to-hidden weights plus 2×1 hidden-to-output weights, 6 in
		// all.
		Assert.Equal(6, before.Count);
		PatternSet patterns = mlp.GeneratePatternSetFromNetwork(5, true);
		Assert.Equal(5, patterns.Patterns.Count);
		Assert.All(patterns.Patterns, p => Assert.All(p.Input, i => Assert.True(i == 0 || i == 1)));
		// Flipping every generated output makes the set disagree with the network, so training
		// must move the weights.
		foreach (Pattern p in patterns.Patterns)
		{
			p.Output[0] = 1 - p.Output[0];
		}
		mlp.TrainNetwork(patterns, 10);
		Assert.NotEqual(before, mlp.GetAllWeights());

		List<float> weights = new List<float> { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f };
		mlp.SetAllWeights(weights);
		Assert.Equal(weights, mlp.GetAllWeights());
		SingleLayerPercepteron slp = new SingleLayerPercepteron(1, 3);
		// Index 1 holds the largest weight, 0.9, and therefore the highest output.
		slp.SetAllWeights(new List<float> { 0.1f, 0.9f, 0.3f });
		Assert.Equal(1, ANNHelper.GetIndexOfHighestOutput(slp));
		NeuronUnit.ActivationFunction = NeuronUnit.ACTIVATION_NONE;
		try
		{
			SingleLayerPercepteron below = new SingleLayerPercepteron(1, 3);
			// With no activation and input 1, the outputs are -0.5, -0.1 and -0.9. The highest is
			// -0.1 at index 1, so the index is picked even when every output is negative.
			below.SetAllWeights(new List<float> { -0.5f, -0.1f, -0.9f });
			below.SetInputValues(new float[] { 1 });
			Assert.Equal(1, ANNHelper.GetIndexOfHighestOutput(below));
		}
		finally
		{
			NeuronUnit.ActivationFunction = NeuronUnit.ACTIVATION_STIGMOID;
		}

		string file = Path.GetTempFileName();
		ANNHelper.SaveMLP(mlp, file);
		Assert.Equal(weights, ANNHelper.LoadMLP(file).GetAllWeights());
		ANNHelper.SaveSLP(slp, file);
		Assert.Equal(slp.GetAllWeights(), ANNHelper.LoadSLP(file).GetAllWeights());
		using (FileStream fs = new FileStream(file, FileMode.Create))
		{
			// The file now holds a serialized ArrayList rather than a network, so LoadSLP must
			// throw SerializationException. A single weight for a 6-weight network must throw
			// PercepteronException.
			new BinaryFormatter().Serialize(fs, new System.Collections.ArrayList());
		}
		Assert.Throws<SerializationException>(delegate { ANNHelper.LoadSLP(file); });
		Assert.Throws<PercepteronException>(delegate { mlp.SetAllWeights(new List<float> { 1 }); });
	}

	static AgentRegistration Agent(Vector3 position, float yaw, AgentType type)
	{
		// Each agent is a box collider turned by yaw about the y axis and registered for location
		// stims.
		GameObject agent = Setup.Add<BoxCollider>(position).gameObject;
		agent.transform.rotation = Quaternion.Euler(0, yaw, 0);
		AgentRegistration registration = new AgentRegistration(agent, 20, true, type);
		registration.RegisterStimType(StimType.VISUAL_AGENT_LOCATION);
		PerceptionSystem.TheManager.RegisterAgent(registration);
		return registration;
	}

	[Fact]
	public void AgentsInSightGetStimsOfTheirTypesInRangeUntilTheyAgeOut()
	{
		Setup.Fresh();
		PerceptionSystem.TheManager = new PerceptionManager();
		Setup.Add<PerceptionManagerUpdater>(Vector3.zero);
		// The player at the origin faces +z and the enemy at z 10 faces back, so each sees the
		// other. The far agent sits 100 units away on x. An agent gets stims only of types it
		// registered, from agents of types it registered.
		AgentRegistration player = Agent(Vector3.zero, 0, AgentType.PLAYER);
		AgentRegistration enemy = Agent(new Vector3(0, 0, 10), 180, AgentType.ENEMY);
		AgentRegistration far = Agent(new Vector3(100, 0, 0), 0, AgentType.ENEMY);
		player.RegisterAgentType(AgentType.ENEMY);
		player.RegisterStimType(StimType.VISUAL_AGENT_MOVEMENT);
		enemy.RegisterAgentType(AgentType.PLAYER);
		enemy.RegisterStimType(StimType.VISUAL_DEAD_AGENT);
		far.RegisterAgentType(AgentType.PLAYER);
		far.RegisterAgentType(AgentType.ENEMY);
		Engine.Frame(0.02f);
		// The player registered movement too, but nothing has moved on the first frame, so only a
		// location stim arrives.
		Stim seen = Assert.Single(PerceptionSystem.TheManager.ReturnAgentsStims(player));
		Assert.Equal(StimType.VISUAL_AGENT_LOCATION, seen.Type);
		Assert.Same(enemy.AgentReference, seen.SecondaryReference);
		Assert.Same(player.AgentReference, Assert.Single(PerceptionSystem.TheManager.ReturnAgentsStims(enemy)).SecondaryReference);
		Assert.Empty(PerceptionSystem.TheManager.ReturnAgentsStims(far));

		// Moving the enemy from z 10 to 9 gives the player a movement stim at the new position.
		// Marking the player dead gives the enemy the dead-agent stim it registered for.
		enemy.AgentReference.transform.position = new Vector3(0, 0, 9);
		player.IsDead = true;
		Engine.Frame(0.02f);
		Assert.Contains(PerceptionSystem.TheManager.ReturnAgentsStims(player), s => s.Type == StimType.VISUAL_AGENT_MOVEMENT && s.Position == enemy.AgentReference.transform.position);
		Assert.Contains(PerceptionSystem.TheManager.ReturnAgentsStims(enemy), s => s.Type == StimType.VISUAL_DEAD_AGENT);
		PerceptionSystem.TheManager.UnregisterAgent(player);
		PerceptionSystem.TheManager.UnregisterAgent(enemy);
		// After unregistering, the stored stims age out within 0.6 s.
		Engine.Run(0.6f, 0.02f);
		Assert.Empty(PerceptionSystem.TheManager.ReturnAgentsStims(player));
	}

	[Fact]
	public void DialogsSaveAndLoadAndGiveTheTextOfTheirLanguage()
	{
		DialogManager manager = new DialogManager();
		// Texts and audio are stored per language in the order added, so index 0 is "en" and index
		// 1 is "fr". Saving and loading keeps the order of the ids.
		foreach (string id in new string[] { "hello", "bye" })
		{
			Dialog dialog = new Dialog(id);
			dialog.AddText(id + " en");
			dialog.AddText(id + " fr");
			dialog.AddAudio(id + "_en.ogg");
			dialog.AddAudio(id + "_fr.ogg");
			manager.AddDialog(dialog);
		}
		string file = Path.GetTempFileName();
		manager.SaveXML(file);
		DialogManager loaded = new DialogManager();
		loaded.LoadXml(file);
		Assert.Equal(new string[] { "hello", "bye" }, loaded.GetAllDialogIDs());
		Assert.Equal(manager.GetDialogByID("bye").GetAllTexts(), loaded.GetDialogByID("bye").GetAllTexts());
		Assert.Equal(manager.GetDialogByID("bye").GetAllAudios(), loaded.GetDialogByID("bye").GetAllAudios());
		Dialog.Language = 1;
		try
		{
			Assert.Equal("bye fr", loaded.GetDialogByID("bye").Text);
			Assert.Equal("hello_fr.ogg", loaded.GetDialogByID("hello").Audio);
			// With subtitles off, Text is empty, but Audio still gives the file for the chosen
			// language.
			Dialog.DisplaySubtitles = false;
			Assert.Equal(string.Empty, loaded.GetDialogByID("bye").Text);
			Assert.Equal("bye_fr.ogg", loaded.GetDialogByID("bye").Audio);
		}
		finally
		{
			Dialog.Language = 0;
			Dialog.DisplaySubtitles = true;
		}
		// An unknown id returns an error text rather than null.
		Assert.Equal("ERROR:Dialog Not Found In DialogManager", loaded.GetDialogByID("missing").Text);
		Dialog replaced = new Dialog("bye");
		replaced.AddText("ciao");
		// UpdateDialog replaces the entry with the same id, so the count stays at 2.
		loaded.UpdateDialog(replaced);
		Assert.Equal("ciao", loaded.GetDialogByID("bye").Text);
		Assert.Equal(2, loaded.GetAllDialogIDs().Count);
	}

	/// <summary>
	/// Shared by the State and Transition classes below to record each callback in call order; it
	/// is cleared at the start of the machine test.
	/// </summary>
	static List<string> fsmLog = new List<string>();

	class State : FSMState
	{
		public State(string id) : base(id, null) { }
		public override void onEnter() { fsmLog.Add(ID + " enter"); }
		public override void onExit() { fsmLog.Add(ID + " exit"); }
		public override void onUpdate() { fsmLog.Add(ID + " update"); }
		public override void onSuspend() { fsmLog.Add(ID + " suspend"); }
		public override void onResume() { fsmLog.Add(ID + " resume"); }
	}

	class Transition : FSMTransition
	{
		public bool Valid;
		public Transition(FSMState next, bool valid) : base(next, null) { Valid = valid; }
		public override bool isValid() { return Valid; }
		public override void onTransition() { fsmLog.Add("to " + GetNextState().ID); }
	}

	[Fact]
	public void MachineEntersChangesOnTheFirstValidTransitionAndSuspends()
	{
		fsmLog.Clear();
		State idle = new State("idle");
		State run = new State("run");
		Transition go = new Transition(run, false);
		idle.AddTransition(new Transition(idle, false));
		idle.AddTransition(go);
		idle.AddTransition(new Transition(idle, true));
		FSMManager machine = new FSMManager();
		machine.AddState(idle);
		machine.AddState(run);
		// Transitions are checked in the order added. In the first Update only the idle-to-idle
		// transition is valid: idle exits, the transition runs and idle re-enters, and no update
		// is logged. Once go is valid it comes first and moves the machine to run. While
		// suspended, Update logs nothing; after Resume, Update runs run's own update, since run
		// has no transitions.
		machine.StartMachine(machine.GetStateByID("idle"));
		machine.Update();
		go.Valid = true;
		machine.Update();
		Assert.Same(run, machine.CurrentState);
		machine.Suspend();
		machine.Update();
		machine.Resume();
		machine.Update();
		Assert.Equal(new string[] { "idle enter", "idle exit", "to idle", "idle enter", "idle exit", "to run", "run enter",
			"run suspend", "run resume", "run update" }, fsmLog);
	}

	[Fact]
	public void HelperMathWrapsAnglesAndConvertsDirections()
	{
		// Headings wrap past 0, so 350 and 10 are 20 degrees apart: inside 45 but not inside 15.
		// Opposite headings 0 and 180 are outside 90.
		Assert.True(Helper.IsWithinFieldOfView(350, 10, 45));
		Assert.False(Helper.IsWithinFieldOfView(350, 10, 15));
		Assert.False(Helper.IsWithinFieldOfView(0, 180, 90));
		Assert.Equal(5, Helper.GetDistance(new Vector3(1, -5, 3), Vector3.zero));
		// The angle is measured from +y towards +x, so PI/2 with length 2 points along +x as (2,
		// 0), and converting back gives PI/2.
		Vector2 direction = Helper.CalculateDirectionVectorFromRotation(Mathf.PI / 2, 2);
		Assert.Equal(2, direction.x, 4);
		Assert.Equal(0, direction.y, 4);
		Assert.Equal(Mathf.PI / 2, Helper.CalculateRotationFromDirectionVector(direction), 4);
		// WrapAngle brings angles into the range -PI to PI: 3PI/2 becomes -PI/2. WrapRadians(4)
		// subtracts one turn, 4 - 2PI ≈ -2.28.
		Assert.Equal(-Mathf.PI / 2, Helper.WrapAngle(3 * Mathf.PI / 2), 4);
		Assert.Equal(Mathf.PI / 2, Helper.WrapAngle(-3 * Mathf.PI / 2), 4);
		Assert.Equal(4 - 2 * Mathf.PI, Helper.WrapRadians(4), 4);
		Assert.Equal(2 * Mathf.PI - 4, Helper.WrapRadians(-4), 4);
		Assert.Equal(Mathf.PI / 2, Helper.ConvertToRadians(90), 4);
		Assert.Equal(180, Helper.ConvertToDegrees(Math.PI), 3);
		HashSet<int> drawn = new HashSet<int>();
		// The upper bound is excluded, so 100 draws from (0, 2) yield only 0 and 1, and both
		// appear.
		for (int i = 0; i < 100; i++)
		{
			drawn.Add(Helper.RandomInt(0, 2));
		}
		Assert.Equal(new HashSet<int> { 0, 1 }, drawn);
	}

	[Fact]
	public void InputMergesUiButtonsIntoACursorKeptOnTheScreen()
	{
		Setup.Fresh();
		Screen.width = 1280;
		Screen.height = 720;
		MultipleInputManager input = Setup.Add<MultipleInputManager>(Vector3.zero);
		// At speed 100, one 0.02 s frame with left held moves the cursor 2 units, from x 5 to 3. A
		// further 0.1 s would reach -7, but the cursor is held at the screen edge, 0.
		input.CursorPosition = new Vector3(5, 100, 0);
		input.CurserMoveSpeed = 100;
		input.OnUILeftDown();
		Engine.Frame(0.02f);
		Assert.Same(input, MultipleInputManager.Manager);
		Assert.Equal(3, input.CursorPosition.x, 3);
		Engine.Run(0.1f, 0.02f);
		Assert.Equal(0, input.CursorPosition.x);
		Assert.Equal(-1, input.GetAxis("Horizontal"));
		// After release the axis eases back towards zero: two frames take it from -1 to -0.64.
		// Unknown axis names give 0.
		input.OnUIRelease();
		Engine.Run(0.04f, 0.02f);
		Assert.Equal(-0.64f, input.GetAxis("Horizontal"), 4);
		Assert.Equal(0, input.GetAxis("Unknown"));

		input.OnUIButton0Down();
		Engine.Frame(0.02f);
		Assert.True(input.GetButton0Down());
		// Releasing fire ends the UI press, and a held mouse button still counts as pressed. Once
		// a touch array is present, the mouse is not read and the default touch is not down.
		input.OnUIFireRelease();
		Assert.False(input.GetButton0Down());
		Input.mouseButtons[0] = true;
		Assert.True(input.GetButton0Down());
		Input.touches = new Touch[1];
		Assert.False(input.GetButton0Down());
	}

	[Fact]
	public void QualityFollowsTheFillRateAndSwitchesOffObjectsAboveIt()
	{
		Setup.Fresh();
		// These rates pin down the boundaries: below 2000 is Low, 2000 to 7999 is Mid, and 8000
		// and above is Hi.
		int[] rates = { 1999, 2000, 7999, 8000 };
		QualityManagerLevels[] levels = { QualityManagerLevels.Low, QualityManagerLevels.Mid, QualityManagerLevels.Mid, QualityManagerLevels.Hi };
		for (int i = 0; i < rates.Length; i++)
		{
			SystemInfo.graphicsPixelFillrate = rates[i];
			QualityLevelManager.AutoSetQuality();
			Assert.Equal(levels[i], QualityLevelManager.CurrentLevel);
		}
		QualityLevelManager.CurrentLevel = QualityManagerLevels.Mid;
		QualityLevelManager high = Setup.Add<QualityLevelManager>(Vector3.zero);
		QualityLevelManager mid = Setup.Add<QualityLevelManager>(Vector3.zero);
		mid.MaxLevel = QualityManagerLevels.Mid;
		Engine.Frame(0.02f);
		// No frame runs between raising the level and the checks, so setting CurrentLevel is what
		// changes the objects' active state.
		QualityLevelManager.CurrentLevel = QualityManagerLevels.Hi;
		Assert.False(high.gameObject.activeSelf);
		Assert.True(mid.gameObject.activeSelf);
	}

	[Fact]
	public void PlayGamesSignsInUnlocksAchievementsPostsScoresAndSignsOut()
	{
		StringWriter log = Setup.Fresh();
		List<bool> answers = new List<bool>();
		Action<bool> answer = delegate(bool success) { answers.Add(success); };
		// All five calls report success after one frame. Incremental steps add up, 2 + 3 = 5, and
		// a plain unlock records 100.
		GoogleServices.Start(answer);
		GoogleServices.UnlockAchievment("first race", answer);
		GoogleServices.UnlockIncrementalAchievment("laps", 2, answer);
		GoogleServices.UnlockIncrementalAchievment("laps", 3, answer);
		GoogleServices.LogScore("best", 1200, answer);
		Engine.Frame(0.02f);
		Assert.Equal(new bool[] { true, true, true, true, true }, answers);
		Assert.Equal(100, PlayGamesPlatform.Instance.Achievements["first race"]);
		Assert.Equal(5, PlayGamesPlatform.Instance.Achievements["laps"]);
		Assert.Equal(1200, PlayGamesPlatform.Instance.Scores["best"]);
		GoogleServices.ShowAchievments();
		GoogleServices.ShowLeaderBoard("best");
		Assert.Contains("achievement laps at 5", log.ToString());
		Assert.Contains("leaderboard best best 1200", log.ToString());
		// After signing out, the sixth callback reports failure for the unlock.
		GoogleServices.End();
		Assert.False(Social.localUser.authenticated);
		GoogleServices.UnlockAchievment("after", answer);
		Engine.Frame(0.02f);
		Assert.False(answers[5]);
	}
}
