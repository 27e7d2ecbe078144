using com.valmemex.interactionsystem;
using InteractionSystem;
using InteractionSystem.Actions;
using InteractionSystem.Triggers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Receiver : MonoBehaviour {
	public float Got = -1;

	private void Hit(float value) {
		Got = value;
	}
}

public class ActionTests {
	// Loads the scene: the loop's first step runs Awake and Start.
	internal static void Load() {
		PlayerLoop.Step(0);
	}

	internal static void Run(float seconds) {
		for(var t = 0f; t < seconds; t += 0.25f) {
			PlayerLoop.Step(0.25f);
		}
	}

	// An action on `on` that changes the integer "n" of an InteractiveObject of its own.
	static ActionSetInteger Counter(GameObject on, NumberSet type = NumberSet.Increment, int value = 1) {
		var a = on.AddComponent<ActionSetInteger>();
		a.Target = new GameObject(on.name + "Vars");
		a.Target.AddComponent<InteractiveObject>();
		a.Key = "n";
		a.SetType = type;
		a.Value = value;
		return a;
	}

	static int Count(ActionSetInteger counter) {
		return counter.IntVal.Value;
	}

	[Fact]
	public void Duplicate_CopiesOntoValueAndLeavesOriginal() {
		var original = new GameObject("dupOriginal");
		original.transform.position = new Vector3(1, 0, 0);
		var value = new GameObject("dupValue");
		value.transform.position = new Vector3(5, 0, 0);
		value.transform.localScale = new Vector3(2, 2, 2);
		var dup = new GameObject("dup").AddComponent<ActionDuplicate>();
		dup.Target = original;
		dup.Value = value.transform;
		dup.SetParent = true;
		Load();
		dup.Execute(null);
		var copy = value.transform.GetChild(0);
		Assert.Equal("dupOriginal(Clone)", copy.gameObject.name);
		Assert.Equal(5, copy.position.x, 4);
		Assert.Equal(2, copy.localScale.x);
		Assert.Equal(1, original.transform.position.x);
	}

	[Fact]
	public void FireEventLocal_EachBranch() {
		var fire = new GameObject("fire").AddComponent<ActionFireEventLocal>();
		Load();

		// The target's own TriggerObjectEvents, by name.
		var own = new GameObject("fireOwn");
		own.AddComponent<TriggerObjectEvent>().EventName = "open";
		var ownCount = Counter(own);
		fire.Target = own;
		fire.EventName = "close";
		fire.Execute(null);
		Assert.Equal(0, Count(ownCount));
		fire.EventName = "open";
		fire.Execute(null);
		Assert.Equal(1, Count(ownCount));

		// A part without events goes to its owner.
		var door = new GameObject("fireDoor");
		door.AddComponent<InteractiveObject>();
		door.AddComponent<TriggerObjectEvent>().EventName = "open";
		var doorCount = Counter(door);
		var part = new GameObject("firePart");
		part.transform.parent = door.transform;
		fire.Target = part;
		fire.Execute(null);
		Assert.Equal(1, Count(doorCount));

		// Global goes to the shared instance's events.
		var listener = new GameObject("fireGlobalListener");
		listener.transform.parent = InteractiveObject.GlobalInstance.transform;
		listener.AddComponent<TriggerObjectEvent>().EventName = "fireGlobal";
		var globalCount = Counter(listener);
		fire.Global = true;
		fire.EventName = "fireGlobal";
		fire.Execute(null);
		Assert.Equal(1, Count(globalCount));

		// AllInChildren fires each child's object Delay apart, after the Delay.
		var root = new GameObject("fireRoot");
		root.AddComponent<InteractiveObject>();
		var counts = new ActionSetInteger[2];
		for(var i = 0; i < 2; i++) {
			var child = new GameObject("fireChild" + i);
			child.transform.parent = root.transform;
			child.AddComponent<InteractiveObject>();
			child.AddComponent<TriggerObjectEvent>().EventName = "ping";
			counts[i] = Counter(child);
		}
		fire.Global = false;
		fire.AllInChildren = true;
		fire.EventName = "ping";
		fire.Delay = 0.5f;
		// The root and both children: three events after the Delay, with no Target the passed object's.
		fire.Target = root;
		Assert.Equal(2f, fire.TotalTimeToComplete);
		fire.Target = null;
		fire.Execute(root);
		Assert.Equal(2f, fire.TotalTimeToComplete);
		Run(0.5f);
		// The root comes first and owns neither child's event.
		Assert.Equal(new[] { 0, 0 }, new[] { Count(counts[0]), Count(counts[1]) });
		Run(0.5f);
		Assert.Equal(new[] { 1, 0 }, new[] { Count(counts[0]), Count(counts[1]) });
		Run(0.5f);
		Assert.Equal(1, Count(counts[1]));
	}

	[Fact]
	public void Instantiate_AsChildOrAtParentsPose() {
		var template = new GameObject("instTemplate");
		template.SetActive(false);
		var parent = new GameObject("instParent");
		parent.transform.position = new Vector3(3, 0, 0);
		parent.transform.eulerAngles = new Vector3(0, 90, 0);
		var inst = new GameObject("inst").AddComponent<ActionInstantiate>();
		inst.Target = template;
		inst.Parent = parent;
		Load();
		inst.Execute(null);
		var child = parent.transform.GetChild(0);
		Assert.True(child.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, child.localPosition);
		Assert.False(template.activeSelf);

		inst.OnlySetTransform = true;
		inst.SetActiveIfNot = false;
		inst.Execute(null);
		Assert.Equal(1, parent.transform.childCount);
		inst.OnlySetTransform = false;
		inst.Execute(null);
		Assert.False(parent.transform.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void PlaySound_ThroughTargetOrAtPosition() {
		var clip = new AudioClip { length = 2 };
		var player = new GameObject("soundPlayer");
		player.transform.position = new Vector3(0, 7, 0);
		var sound = player.AddComponent<ActionPlaySound>();
		sound.Clip = clip;
		sound.UseTarget = true;
		sound.VolumeScale = 0.5f;
		Load();
		sound.Execute(null);
		Assert.Same(clip, player.audio.played);
		Assert.Equal(0.5f, player.audio.playedVolume);
		Assert.Equal(2, sound.TotalTimeToComplete);

		sound.UseTarget = false;
		sound.Execute(null);
		var oneShot = GameObject.Find("One shot audio");
		Assert.Same(clip, oneShot.audio.played);
		Assert.Equal(7, oneShot.transform.position.y);
		Object.Destroy(oneShot);
	}

	[Fact]
	public void Sequence_RunsInWeightOrderWaitingForEach() {
		var steps = new GameObject("seqSteps");
		var set = Counter(steps, NumberSet.Set, 5);
		set.Weight = 1;
		var sound = steps.AddComponent<ActionPlaySound>();
		sound.UseTarget = true;
		sound.Clip = new AudioClip { length = 1 };
		var seq = new GameObject("seq").AddComponent<ActionSequence>();
		seq.Target = steps;
		seq.WaitTimeBetweenActions = 0.5f;
		Assert.Equal(2, seq.TotalTimeToComplete);
		Load();
		seq.Execute(null);
		Assert.NotNull(steps.audio.played);
		Assert.Equal(0, Count(set));
		Run(1.25f);
		Assert.Equal(0, Count(set));
		Run(0.25f);
		Assert.Equal(5, Count(set));
	}

	[Fact]
	public void Sequence_ChildrenWithWaitBetween() {
		var seqObj = new GameObject("seqKids");
		var seq = seqObj.AddComponent<ActionSequence>();
		seq.Target = seqObj;
		seq.UseChildren = true;
		seq.WaitTimeBetweenActions = 1;
		var first = new GameObject("seqKid0");
		first.transform.parent = seqObj.transform;
		var sound = first.AddComponent<ActionPlaySound>();
		sound.UseTarget = true;
		sound.Clip = new AudioClip { length = 2 };
		var second = new GameObject("seqKid1");
		second.transform.parent = seqObj.transform;
		var counter = Counter(second);
		counter.Weight = 1;
		Assert.Equal(4, seq.TotalTimeToComplete);
		Load();
		seq.Execute(null);
		Run(2.75f);
		Assert.Equal(0, Count(counter));
		Run(0.25f);
		Assert.Equal(1, Count(counter));
	}

	[Fact]
	public void Delay_PostponesTheAction() {
		var counter = Counter(new GameObject("delayed"));
		counter.Delay = 0.5f;
		counter.Execute(null);
		Run(0.25f);
		Assert.Equal(0, Count(counter));
		Run(0.25f);
		Assert.Equal(1, Count(counter));
	}

	[Fact]
	public void SetInteger_EachOperationLocalAndGlobal() {
		var local = Counter(new GameObject("intLocal"));
		var steps = new[] { (NumberSet.Set, 2, 2), (NumberSet.Increment, 3, 5), (NumberSet.Multiply, 2, 10), (NumberSet.PowerOf, 2, 100) };
		foreach(var (type, value, expected) in steps) {
			local.SetType = type;
			local.Value = value;
			local.Execute(null);
			Assert.Equal(expected, Count(local));
		}

		var global = new GameObject("intGlobal").AddComponent<ActionSetInteger>();
		global.IsGlobal = true;
		global.Key = "intGlobalKey";
		global.Value = 7;
		Load();
		global.Execute(null);
		Assert.Equal(7, InteractiveObject.GlobalInstance.Vars.GetIntByKey("intGlobalKey").Value);
	}

	[Fact]
	public void SetGameObjectVar_StoresOrClears() {
		var io = new GameObject("goVarOwner").AddComponent<InteractiveObject>();
		var action = new GameObject("goVar").AddComponent<ActionSetGameObjectVar>();
		action.io = io;
		action.VarName = "picked";
		var passed = new GameObject("goVarPassed");
		action.Execute(passed);
		Assert.Same(passed, io.Vars.GetGameObjectByKey("picked").Value);
		action.SetToNull = true;
		action.Execute(passed);
		Assert.Null(io.Vars.GetGameObjectByKey("picked").Value);
	}

	[Fact]
	public void SetParticleEmitter_TargetOrAllItsSystems() {
		var target = new GameObject("emitter");
		var own = target.AddComponent<ParticleSystem>();
		var child = new GameObject("emitterChild");
		child.transform.parent = target.transform;
		var inner = child.AddComponent<ParticleSystem>();
		var action = target.AddComponent<ActionSetParticleEmitter>();
		action.Target = target;
		action.Execute(null);
		Assert.False(own.enableEmission || inner.enableEmission);
		action.Recursive = false;
		action.Active = true;
		action.Execute(null);
		Assert.True(own.enableEmission && !inner.enableEmission);

		action.Target = null;
		Assert.Throws<UnityException>(() => action.Execute(null));
	}

	[Fact]
	public void SetRandomRotation_OnlyChosenAxes() {
		var target = new GameObject("randomRot");
		target.transform.localEulerAngles = new Vector3(30, 0, 45);
		var action = target.AddComponent<ActionSetRandomRotation>();
		action.setY = true;
		action.yMin = 10;
		action.yMax = 20;
		action.Execute(null);
		var e = target.transform.localEulerAngles;
		Assert.Equal(30, e.x, 3);
		Assert.InRange(e.y, 10, 20);
		Assert.Equal(45, e.z, 3);
	}

	[Fact]
	public void SetTransform_PoseOffsetAndParent() {
		var target = new GameObject("setTfTarget");
		var value = new GameObject("setTfValue");
		value.transform.position = new Vector3(5, 0, 0);
		value.transform.eulerAngles = new Vector3(0, 0, 90);
		var action = target.AddComponent<ActionSetTransform>();
		action.Target = target;
		action.Value = value.transform;
		Load();
		action.Execute(null);
		Assert.Equal(5, target.transform.position.x);
		Assert.Equal(90, target.transform.eulerAngles.z, 3);

		var from = new GameObject("setTfFrom");
		from.transform.position = new Vector3(2, 0, 0);
		action.SetPosition = false;
		action.TranslateRelative = from.transform;
		action.SetParent = true;
		action.Execute(null);
		Assert.Equal(8, target.transform.position.x, 4);
		Assert.Same(value.transform, target.transform.parent);
	}

	[Fact]
	public void SetUIColor_AlphaAtOnceOrFadedColor() {
		var label = new GameObject("uiColor");
		var text = label.AddComponent<Text>();
		text.color = new Color(0, 1, 0, 1);
		var action = label.AddComponent<ActionSetUIColor>();
		action.Target = label;
		action.Alpha = 0.5f;
		Load();
		action.Execute(null);
		Assert.Equal(new Color(0, 1, 0, 0.5f), text.color);

		action.AlphaOnly = false;
		action.TheColor = Color.red;
		action.Duration = 1;
		action.Execute(null);
		Run(0.75f);
		Assert.Equal(0.5f, text.color.a);
		Run(0.25f);
		Assert.Equal(Color.red, text.color);
	}

	[Fact]
	public void SetUIText_SetsText() {
		var label = new GameObject("uiText");
		var text = label.AddComponent<Text>();
		var action = label.AddComponent<ActionSetUIText>();
		action.Target = label;
		action.Text = "Hello";
		Load();
		action.Execute(null);
		Assert.Equal("Hello", text.text);
	}

	[Fact]
	public void ChangeState_OfTheMachineAboveTarget() {
		var machine = new GameObject("stateMachine").AddComponent<GameStateMachine>();
		var target = new GameObject("stateTarget");
		target.transform.parent = machine.transform;
		var action = new GameObject("stateAction").AddComponent<ActionChangeState>();
		action.Target = target;
		action.Key = "Playing";
		Load();
		action.Execute(null);
		Assert.Equal("Playing", machine.CurrentState);
	}

	[Fact]
	public void LoadFails_WhereTheCodeRequiresParts() {
		new GameObject("stateless").AddComponent<ActionChangeState>();
		Assert.Contains("stateless", Assert.Throws<UnityException>(() => Load()).Message);

		var loop = new GameObject("seqLoop").AddComponent<ActionSequence>();
		loop.Target = loop.gameObject;
		Assert.Contains("seqLoop", Assert.Throws<UnityException>(() => Load()).Message);

		new GameObject("uiColorless").AddComponent<ActionSetUIColor>().Target = new GameObject("uiNoGraphic");
		Assert.Contains("MaskableGraphic", Assert.Throws<UnityException>(() => Load()).Message);
	}

	[Fact]
	public void Animator_TriggerAndCrossFade() {
		var target = new GameObject("animator");
		var animator = target.AddComponent<Animator>();
		var trigger = target.AddComponent<ActionSetAnimationVariable>();
		trigger.TheAnimator = animator;
		trigger.trigName = "Jump";
		trigger.Execute(null);
		Assert.Equal("Jump", animator.trigger);

		var fade = target.AddComponent<ActionCrossFadeAnimation>();
		fade.Target = target;
		fade.Key = "Run";
		fade.Execute(null);
		Assert.Equal("Run", animator.crossFadedTo);
	}

	[Fact]
	public void Destroy_TargetOrPassedObject() {
		var target = new GameObject("destroyTarget");
		var passed = new GameObject("destroyPassed");
		var action = new GameObject("destroy").AddComponent<ActionDestroy>();
		action.Target = target;
		action.Execute(passed);
		Assert.False(target);
		action.Target = null;
		action.Execute(passed);
		Assert.False(passed);
	}

	[Fact]
	public void OpenURL_OpensIt() {
		var action = new GameObject("url").AddComponent<ActionOpenURL>();
		action.url = "http://localhost/help";
		action.Execute(null);
		Assert.Equal("http://localhost/help", Application.openedURL);
	}

	[Fact]
	public void PlayAnimation_ActivatesAndPlaysKey() {
		var target = new GameObject("anim");
		target.SetActive(false);
		var clip = new AnimationClip { length = 1.5f };
		target.AddComponent<Animation>().AddClip(clip, "open");
		var action = new GameObject("animAction").AddComponent<ActionPlayAnimation>();
		action.Target = target;
		action.Key = "open";
		action.Execute(null);
		Assert.True(target.activeSelf);
		Assert.Same(clip, target.GetComponent<Animation>().played);
		Assert.Equal(1.5f, action.TotalTimeToComplete);
	}

	[Fact]
	public void SendMessage_CallsMethodWithZero() {
		var target = new GameObject("message");
		var receiver = target.AddComponent<Receiver>();
		var action = target.AddComponent<ActionSendMessage>();
		action.Target = target;
		action.MethodName = "Hit";
		action.Execute(null);
		Assert.Equal(0, receiver.Got);
	}

	[Fact]
	public void SetActiveGameObject_SetsOrFlips() {
		var target = new GameObject("activeTarget");
		var action = target.AddComponent<ActionSetActiveGameObject>();
		action.Target = target;
		action.state = false;
		action.Execute(null);
		Assert.False(target.activeSelf);
		action.switchState = true;
		action.Execute(null);
		Assert.True(target.activeSelf);
	}

	[Fact]
	public void Trigger_FiresTargetsTrigger() {
		var target = new GameObject("triggered");
		target.AddComponent<Trigger>();
		var counter = Counter(target);
		var action = new GameObject("trigger").AddComponent<ActionTrigger>();
		action.Target = target;
		action.Execute(null);
		Assert.Equal(1, Count(counter));
	}
}
