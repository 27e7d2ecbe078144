// Plays the host's part: builds a small scene from the project's classes and runs the player loop.
using System;
using System.Collections.Generic;
using com.valmemex.interactionsystem;
using InteractionSystem.Actions;
using InteractionSystem.Triggers;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main() {
		// A door whose "open" event runs a sequence: a sound, a score, a label and an animation.
		var door = new GameObject("door");
		door.AddComponent<InteractiveObject>();
		door.AddComponent<TriggerObjectEvent>().EventName = "open";
		var doorAnimation = door.AddComponent<Animation>();
		doorAnimation.clip = new AnimationClip { name = "DoorOpen", length = 1 };
		var steps = new GameObject("steps");
		steps.transform.parent = door.transform;
		door.AddComponent<ActionSequence>().Target = steps;

		var sound = steps.AddComponent<ActionPlaySound>();
		sound.UseTarget = true;
		sound.Clip = new AudioClip { name = "Creak", length = 0.5f };
		var score = steps.AddComponent<ActionSetInteger>();
		score.IsGlobal = true;
		score.Key = "score";
		score.SetType = NumberSet.Increment;
		score.Value = 10;
		score.Weight = 1;
		var label = new GameObject("label").AddComponent<Text>();
		var setText = steps.AddComponent<ActionSetUIText>();
		setText.Target = label.gameObject;
		setText.Text = "The door is open";
		setText.Weight = 2;
		var animate = steps.AddComponent<ActionPlayAnimation>();
		animate.Target = door;
		animate.Weight = 3;

		// A switch that fires "open" at the door when its trigger goes.
		var doorSwitch = new GameObject("switch");
		doorSwitch.AddComponent<Trigger>();
		var fire = doorSwitch.AddComponent<ActionFireEventLocal>();
		fire.Target = door;
		fire.EventName = "open";

		// A laser pointing up at a sphere 8 units away.
		var sphere = new GameObject("sphere");
		sphere.layer = 8;
		sphere.transform.position = new Vector3(0, 8, 0);
		sphere.AddComponent<SphereCollider>().radius = 1;
		var laser = new GameObject("laser").AddComponent<LaserBeam>();
		laser.layerMask = 1 << 8;

		var levels = LevelManager.Instance;
		levels.Levels = new List<LevelStructure> {
			new LevelStructure { Index = 1, Name = "Meadow" },
			new LevelStructure { Index = 2, Name = "Caves" }
		};

		PlayerLoop.Step(0);
		doorSwitch.GetComponent<Trigger>().TriggerActions(null);
		for(var t = 0f; t < 2; t += 0.25f) {
			PlayerLoop.Step(0.25f);
		}
		levels.LoadLevel(2);

		Console.WriteLine("score: " + InteractiveObject.GlobalInstance.Vars.GetIntByKey("score").Value);
		Console.WriteLine("text: " + label.text);
		Console.WriteLine("sound: " + steps.audio.played.name + " at volume " + steps.audio.playedVolume);
		Console.WriteLine("animation: " + doorAnimation.played.name);
		Console.WriteLine("laser length: " + laser.BeamLength);
		Console.WriteLine("level loaded: " + Application.loadedLevelName);
	}
}
