using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the stand-in's static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the example's scene and plays it through the stand-in's frame loop.
public class GameTests
{
    readonly Game game = new();
    GameManager GM => game.GM;

    void Play(params string[] lines)
    {
        foreach (var line in lines)
            game.Run(line);
    }

    GameObject O(string name) => game.Get(name);

    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 0.05f, $"{actual} is not {expected}");

    [Fact]
    public void Car_lights_the_next_ring_destroys_the_passed_one_and_wins_at_the_finish_line()
    {
        Play("wait 0.02");
        Assert.True(O("Arrow").activeSelf);
        Assert.False(O("All Contact Particles").activeSelf);
        Assert.Equal(new[] { true, false, false }, GM.ringL1.Select(r => r.activeSelf));
        var ring = O("RingL1_0");
        // The same ring is entered twice, and the second entry lights nothing more: ring 2 stays
        // off.
        Play("enter Car RingL1_0", "enter Car RingL1_0");
        Assert.False(ring.GetComponent<MapMarker>().isActive);
        Assert.True(GM.ringL1[1].activeSelf);
        Assert.False(GM.ringL1[2].activeSelf);
        // Three frames after the entry the ring still exists; nine frames after it, the ring is
        // destroyed and compares equal to null.
        Play("wait 0.05");
        Assert.True(ring);
        Play("wait 0.1");
        Assert.True(ring == null);
        Play("enter Car FinishLine");
        Assert.False(O("FinishLine").activeSelf);
        Assert.False(O("All Audio Sources").activeSelf);
        Assert.True(GM.win);
    }

    [Fact]
    public void Person_shows_the_car_button_in_the_car_cube_and_hides_passed_rings()
    {
        // Staying in the car cube shows the button; leaving a trigger, here the Water, hides it
        // again.
        Play("wait 0.02", "stay Character CarCube");
        Assert.True(GM.CarButton.activeSelf);
        Play("exit Character Water");
        Assert.False(GM.CarButton.activeSelf);
        var ring = O("RingL1_0");
        Play("enter Character RingL1_0");
        Assert.False(ring.GetComponent<MapMarker>().isActive);
        Assert.True(GM.ringL1[1].activeSelf);
        // A ring passed on foot is hidden a frame later but not destroyed.
        Play("wait 0.02");
        Assert.False(ring.activeSelf);
        Assert.True(ring);
        Play("enter Character FinishLine");
        Assert.False(O("FinishLine").activeSelf);
        Assert.True(GM.win);
    }

    [Theory]
    [InlineData("Car")]
    [InlineData("Character")]
    public void Water_sets_waterSuccess_and_win_two_seconds_later(string who)
    {
        // wait 1.9 is 114 frames and wait 0.2 twelve more, so win lands between 1.9 and 2.1
        // seconds after the Water is entered.
        Play("wait 0.02", $"enter {who} Water", "wait 1.9");
        Assert.True(GM.waterSuccess);
        Assert.False(GM.win);
        Play("wait 0.2");
        Assert.True(GM.win);
    }

    [Theory]
    [InlineData("Car")]
    [InlineData("Character")]
    public void Rings_stop_lighting_at_the_end_of_the_levels_array(string who)
    {
        Play("set Level 2", "wait 0.02");
        // The array is copied first, since its rings may be destroyed during the loop; 3.1 seconds
        // is 186 frames after each entry.
        foreach (var ring in GM.ringL2.ToArray())
            Play($"enter {who} {ring.name}", "wait 3.1");
        Assert.Equal(3, Player.countChecks);
        Assert.All(GM.ringL2, r => Assert.False(r && r.activeSelf));
    }

    [Fact]
    public void Car_start_follows_Character_and_a_level_without_rings_lights_none()
    {
        // Character is off before the first frame and level 3 has no rings, so every ring keeps
        // the active state Game built it with.
        Play("active Character off", "set Level 3", "wait 0.02", "enter Car RingL1_0");
        Assert.False(O("Arrow").activeSelf);
        Assert.All(GM.ringL1.Concat(GM.ringL2).Concat(GM.ringL7), r => Assert.True(r.activeSelf));
        Assert.Equal(1, Player.countChecks);
    }

    [Fact]
    public void Enemy_walks_at_Character_and_kills_it_within_4()
    {
        Play("put Enemy 0 0 10", "wait 1");
        // Walking from z 10 toward the character at the origin, 3 units in 60 frames brings the
        // enemy to z 7; at that pace it is at about 3.7, within 4, after 1.1 more seconds.
        Near(new Vector3(0, 0, 7), O("Enemy").transform.position);
        Assert.Equal("Walk", O("Enemy").GetComponent<Animation>().playing);
        Assert.False(GM.damage);
        Play("wait 1.1");
        Assert.True(O("DeadPerson").activeSelf);
        Assert.True(GM.damage);
        Assert.Equal(O("Enemy").transform, O("MainCamera").GetComponent<SuccessCamera>().Player);
    }

    [Fact]
    public void Enemy_with_its_marker_off_does_not_kill()
    {
        O("Enemy").GetComponent<MapMarker>().isActive = false;
        // A second at the walking pace would bring the enemy from 5 to within 4, yet with its
        // marker off it stands still and kills no one.
        Play("put Enemy 0 0 5", "wait 1");
        Assert.Equal("Stand Still", O("Enemy").GetComponent<Animation>().playing);
        Assert.False(O("DeadPerson").activeSelf);
        Assert.False(GM.damage);
    }

    [Fact]
    public void Enemy_runs_at_the_car_and_attacks_after_3_seconds_within_7_counted_again_after_leaving()
    {
        Play("active Character off", "put Car 0 0 1100", "wait 1");
        // With the character off, the enemy runs at the car at z 1100 instead and covers 6 units
        // in one second from z 1000.
        Near(new Vector3(0, 0, 1006), O("Enemy").transform.position);
        Assert.Equal("Run", O("Enemy").GetComponent<Animation>().playing);
        // After 2 seconds near the car and then one frame away from it, CarCube's collider is off.
        Play("put Car 0 0 1011", "wait 2", "put Car 0 0 1100", "wait 0.02");
        Assert.False(O("CarCube").GetComponent<BoxCollider>().enabled);
        // Back near the car there is no attack after 2.9 seconds but there is one by 3.1, so the
        // count starts over rather than keeping the earlier 2 seconds.
        Play("put Car 0 0 1011", "wait 2.9");
        Assert.False(GM.DinoAttack);
        Play("wait 0.2");
        Assert.True(GM.DinoAttack);
    }

    [Fact]
    public void Enemy_retargets_once_per_request()
    {
        // One frame serves the request: only Enemy takes the car as its target, Enemy2 keeps the
        // character, and the flag is cleared.
        Play("set CarTarget True", "wait 0.02");
        Assert.Equal(O("Car").transform, O("Enemy").GetComponent<EnemyDino>().Target);
        Assert.Equal(O("Character").transform, O("Enemy2").GetComponent<EnemyDino>().Target);
        Assert.False(GM.CarTarget);
        Play("set CharacterTarget True", "wait 0.02");
        Assert.Equal(O("Character").transform, O("Enemy").GetComponent<EnemyDino>().Target);
        Assert.False(GM.CharacterTarget);
    }

    [Fact]
    public void Friend_dino_kills_the_enemy_then_idles_and_wins_on_level_5()
    {
        // With Enemy2 off, Enemy at z 1000, 6 units from the friend, is the only target.
        Play("active Enemy2 off", "set Level 5", "put FriendDino 0 0 1006", "wait 2");
        Assert.True(GM.EnemyDeath);
        Assert.False(O("Enemy").GetComponent<MapMarker>().isActive);
        Assert.Equal("Attack", O("FriendDino").GetComponent<Animation>().playing);
        Assert.True(O("Enemy").activeSelf);
        Play("wait 2");
        Assert.False(O("Enemy").activeSelf);
        Assert.Equal("Idle", O("FriendDino").GetComponent<Animation>().playing);
        Assert.True(GM.win);
    }

    [Fact]
    public void Friend_dino_takes_the_next_enemy()
    {
        // With Enemy2 still active, the friend moves on to it and EnemyDeath is cleared again.
        Play("put FriendDino 0 0 1006", "wait 3");
        Assert.False(O("Enemy").activeSelf);
        Assert.False(GM.EnemyDeath);
        Assert.Equal(O("Enemy2"), O("FriendDino").GetComponent<FriendDino>().Enemy);
    }

    [Fact]
    public void Friend_dino_with_no_enemy_left_wins_only_on_levels_5_and_10()
    {
        Play("active Enemy2 off", "put FriendDino 0 0 1006", "wait 4");
        Assert.Equal("Idle", O("FriendDino").GetComponent<Animation>().playing);
        Assert.False(GM.win);
    }

    [Fact]
    public void Friend_dino_runs_at_6_on_level_9()
    {
        // Running from z 1100 toward Enemy at z 1000, one second at 6 units a second ends at z
        // 1094.
        Play("set Level 9", "put FriendDino 0 0 1100", "wait 1");
        Near(new Vector3(0, 0, 1094), O("FriendDino").transform.position);
        Assert.Equal("Run", O("FriendDino").GetComponent<Animation>().playing);
    }

    [Fact]
    public void Other_person_runs_after_Character_and_idles_within_3()
    {
        var anim = O("OtherPerson").GetComponent<Animator>();
        Play("put OtherPerson 0 0 20", "wait 1");
        Assert.True(anim.GetBool("run") && !anim.GetBool("idle"));
        Play("wait 5");
        Assert.InRange(O("OtherPerson").transform.position.z, 2.9f, 3);
        Assert.True(anim.GetBool("idle") && !anim.GetBool("run"));
    }

    [Fact]
    public void Success_camera_circles_Character_then_drifts_after_waterSuccess()
    {
        var camera = O("MainCamera").transform;
        Play("wait 0.02");
        // One frame moves the camera from (-5, 5, -5) by 10/60 along x, that is 10 units a second.
        Near(new Vector3(-5 + 10 / 60f, 5, -5), camera.position);
        Play("wait 1");
        var distance = Vector3.Distance(camera.position, Vector3.zero);
        // Stepping the camera's own distance along its forward axis lands on the origin, so it
        // looks at the character.
        Near(Vector3.zero, camera.position + camera.rotation * Vector3.forward * distance);
        Assert.True(camera.position.x > 3);
        var (position, rotation) = (camera.position, camera.rotation);
        Play("set waterSuccess True", "wait 1");
        // Over that second it keeps its rotation and moves 1 up and 2 forward along its own axes.
        Near(position + rotation * new Vector3(0, 1, 2), camera.position);
        Near(rotation.eulerAngles, camera.eulerAngles);
    }

    [Fact]
    public void Marker_stays_4_above_the_selected_car()
    {
        Play("put Car 5 0 7", "wait 0.02");
        Near(new Vector3(5, 4, 7), O("Marker").transform.position);
    }

    [Fact]
    public void F5_enters_full_screen_at_the_display_resolution_and_leaves_it_for_1280x720()
    {
        Play("press F5", "wait 0.02");
        Assert.True(Screen.fullScreen);
        Assert.Equal((1920, 1080), (Screen.width, Screen.height));
        // Release and press before one frame leave F5 both up and down in that frame; this press
        // leaves full screen for 1280x720.
        Play("release F5", "press F5", "wait 0.02");
        Assert.False(Screen.fullScreen);
        Assert.Equal((1280, 720), (Screen.width, Screen.height));
    }

    [Fact]
    public void Shader_LOD_is_100_per_quality_level_plus_100()
    {
        Play("quality 3", "wait 0.02");
        Assert.Equal(400, Shader.globalMaximumLOD);
    }

    [Theory]
    [InlineData("P", 3)]
    [InlineData("O", 0)]
    [InlineData("J", 2)]
    [InlineData("N", 1)]
    public void Held_season_keys_fold_every_layer_into_theirs(string key, int layer)
    {
        var data = O("Terrain").GetComponent<Terrain>().terrainData;
        var paint = new float[4, 4, 4];
        for (int i = 0; i < 16; i++)
            paint[i / 4, i % 4, i % 4] = paint[i / 4, i % 4, (i + 1) % 4] = 0.5f;
        data.SetAlphamaps(0, 0, paint);
        Play($"press {key}", "wait 0.02");
        // Holding the key moves all 16 into its layer: P to 3, O to 0, J to 2 and N to 1.
        Assert.Equal(16, game.Layers()[layer]);
    }

    [Fact]
    public void Space_folds_layer_0_into_3_and_releasing_C_folds_it_back()
    {
        Play("press Space", "wait 0.02");
        // Starting from the constructor's paint, all in layer 0, Space moves everything to layer
        // 3; holding C keeps it there and releasing C moves it back.
        Assert.Equal(new float[] { 0, 0, 0, 16 }, game.Layers());
        Play("press C", "wait 0.02");
        Assert.Equal(16, game.Layers()[3]);
        Play("release C", "wait 0.02");
        Assert.Equal(new float[] { 16, 0, 0, 0 }, game.Layers());
    }

    [Fact]
    public void TWTools_SetActive_turns_on_children_only_where_none_is_active_and_off_the_root_alone()
    {
        Play("wait 0.02");
        var inner = TWTools.AddChild(O("DeadPerson"));
        inner.SetActive(false);
        Play("active Enemy off");
        Assert.False(O("Enemy").activeSelf);
        // Turning Enemy off hides only the root; DeadPerson is still its first child.
        Assert.True(O("Enemy").transform.GetChild(0).gameObject == O("DeadPerson"));
        Play("active Enemy on", "active Car off", "active Car on");
        // Turning Enemy on also turns on DeadPerson and its hidden inner child; the car already
        // had an active child, the Arrow, so its particles stay off.
        Assert.True(O("DeadPerson").activeSelf && inner.activeSelf);
        Assert.False(O("All Contact Particles").activeSelf);
    }

    [Fact]
    public void TWTools_AddChild_sits_a_new_or_copied_child_on_the_parent_with_its_layer()
    {
        var parent = new GameObject { layer = 5 };
        parent.transform.position = new Vector3(1, 2, 3);
        var prefab = new GameObject("Ring") { tag = "CheckPoint" };
        prefab.AddComponent<BoxCollider>();
        TWTools.AddChild(prefab).name = "Inner";
        prefab.transform.position = new Vector3(9, 9, 9);
        // The copy goes under parent at (1, 2, 3), not at the prefab's (9, 9, 9), with the
        // parent's layer 5 and the prefab's tag, collider and Inner child.
        var copy = TWTools.AddChild(parent, prefab);
        foreach (var child in new[] { TWTools.AddChild(parent), copy })
        {
            Assert.Equal(parent.transform, child.transform.parent);
            Near(parent.transform.position, child.transform.position);
            Assert.Equal(5, child.layer);
        }
        Assert.True(copy != prefab && copy.CompareTag("CheckPoint") && copy.GetComponent<BoxCollider>());
        Assert.Equal("Inner", copy.transform.GetChild(0).gameObject.name);
    }

    [Theory]
    [InlineData(true, false, false, false)]
    [InlineData(false, true, true, true)]
    public void TWTools_destroys_now_or_at_the_frames_end_by_mode(bool playing, bool editor, bool destroyNow, bool immediateNow)
    {
        (Application.isPlaying, Application.isEditor) = (playing, editor);
        var (a, b) = (new GameObject(), new GameObject());
        // While playing outside the editor, both destroys wait for the frame's end; in the editor
        // while not playing, both happen at once.
        TWTools.Destroy(a);
        TWTools.DestroyImmediate(b);
        Assert.Equal((destroyNow, immediateNow), (a == null, b == null));
        StandIn.Step(1 / 60f);
        Assert.True(a == null && b == null);
    }
}
