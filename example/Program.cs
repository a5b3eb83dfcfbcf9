// Plays the engine: one scene wired as in the editor, frames, the on-screen buttons.
using System;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;

// Tags each object with its own name, so tag lookups find it by that name; x sets both x and z, so
// Make("aim", 10) sits at (10, 0, 10).
GameObject Make(string name, float x = 0) { var g = new GameObject(name) { tag = name }; g.transform.position = new Vector3(x, 0, x); return g; }
// Walks a copy of the scene so that objects made or destroyed by a handler don't break the loop;
// inactive objects get no message.
void Send(params string[] messages) { foreach (var m in messages) foreach (var g in GameObject.scene.ToArray()) if (g.activeSelf) g.SendMessage(m); }
// Time moves before the messages, so handlers see the new time; deltaTime matches the stub's
// fixedDeltaTime of 0.02, so one FixedUpdate per frame fits.
void Frames(int count) { for (int i = 0; i < count; i++) { Time.time += Time.deltaTime; Send("FixedUpdate", "Update", "LateUpdate"); } }

Time.deltaTime = 0.02f;
var camera = Make("Camera");
camera.AddComponent<FlyThrough>();
var blur = camera.AddComponent<MotionBlur>();
var skid = Make("SkidMark");
skid.AddComponent<skidMarksDestroy>();
var mark = Make("skidPrefabMesh").AddComponent<Renderer>();
// Parenting the mark makes it leave the scene when the skid object's destroy time comes.
mark.transform.parent = skid.transform;
var aim = Make("Turret").AddComponent<AimController>();
aim.CubeArrow = Make("CubeArrow");
Make("aim", 10);
Make("aim", -3);
var player = Make("Player");
var body = player.AddComponent<Rigidbody>();
var shot = player.AddComponent<MissileScript>();
shot.PLAYER = player;
shot.CameraObject = camera;
shot.boostSound = player.AddComponent<AudioSource>();
shot.missile = Make("Missile");
shot.missile.AddComponent<Rigidbody>();
shot.missileShooter = new[] { Make("Launcher"), Make("Launcher") };
shot.bost_btn = player.AddComponent<Button>();
shot.slider_bar = player.AddComponent<Slider>();
shot.bost_btn.interactable = blur.enabled = false;

Send("Start");
CF2Input.SetAxis("Mouse X", 6);
CF2Input.SetAxis("Vertical", 1);
Frames(1);
Console.WriteLine($"camera at x {camera.transform.position.x:0.#}, yaw {camera.transform.rotation.eulerAngles.y:0.#}");
// After these 201 frames Time.time is 4.02 s.
Frames(200);
Console.WriteLine($"turret yaw {aim.transform.rotation.eulerAngles.y:0.#}, skid alpha {mark.material.color.a:0.##}, button {shot.bost_btn.interactable}");
shot.boost();
Frames(10);
Console.WriteLine($"boost: blur {blur.enabled}, sound {shot.boostSound.isPlaying}, speed {body.velocity.z}, bar {shot.slider_bar.value:0.##}");
shot.pointerUPP();
shot.MissileThrow();
aim.gameObject.SendMessage("cubeoff");
// Minus one because Make also tagged the missile template Missile, and it stays active.
Console.WriteLine($"released: blur {blur.enabled}, sound {shot.boostSound.isPlaying}; missiles {GameObject.FindGameObjectsWithTag("Missile").Length - 1}; arrow {aim.CubeArrow.activeSelf}");
Frames(40);
// By now 251 frames have run, so Time.time is 5.02.
Console.WriteLine($"skid mark at {Time.time:0.#} s: {GameObject.scene.Contains(skid)}");
