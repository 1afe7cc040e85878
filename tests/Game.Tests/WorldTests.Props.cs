/*
 * Two tests build their objects under an inactive root, fill private fields through Set, then
 * activate the root and step Engine. The first runs fixed time spans and checks movement, pinning,
 * velocity clamping, expiry and spin. The second runs one frame and checks the kitten walk and
 * fur, the bandana cloth and how twelve wheat fields were cut. The closing Build overload places a
 * child at a given world x.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Props that move, spin and expire, and the kitten, wheat and helmet looks.
public partial class WorldTests
{
    [Fact]
    public void PropsMoveSpinClampAndExpireByTheirRules()
    {
        GameObject root = Build("Props");
        // The root stays inactive until every field is set, so the components only wake up after
        // Set has filled them.
        root.SetActive(false);
        var spin = Build("Spin", root).AddComponent<Rotate>();
        spin.Vector = new Vector3(0, 90, 0);
        var mover = Build("Mover", root).AddComponent<MoveTransform>();
        mover.transform.Rotate(0, 90, 0);
        mover.SetSpeed(new Vector3(6, 0, 0));
        var pinned = Build("Pinned", root).AddComponent<MoveTransform>();
        pinned.SetSpeed(new Vector3(6, 0, 0));
        Set(pinned.gameObject.AddComponent<LateOffset>(), "_latePos", new Vector3(1, 2, 3));
        var limit = Build("Limit", root).AddComponent<LimitRigidbodyVelocity>();
        var body = limit.GetComponent<Rigidbody>();
        Set(limit, "_rigidbody", body);
        body.velocity = new Vector3(30, 0, 40);
        var timed = Build("Timed", root).AddComponent<DestroyAfterTime>();
        timed.TimerMax = 0.5f;
        root.SetActive(true);

        Engine.Run(0.45f);
        // Speed is applied on local axes: after the 90° yaw, local +x points along world -z, so 6
        // × 0.45 s gives z = -2.7 and leaves x at 0.
        Assert.Equal(-2.7f, mover.transform.position.z, 3);
        Assert.Equal(0f, mover.transform.position.x, 3);
        Assert.Equal(new Vector3(1, 2, 3), pinned.transform.position);
        // The (30, 0, 40) velocity has magnitude 50 and is expected back clamped to 10.
        Assert.Equal(10f, body.velocity.magnitude, 3);
        Assert.False(timed == null);
        Engine.Run(0.1f);
        // TimerMax 0.5 lies between the 0.45 s and 0.55 s totals, so the object exists after the
        // first run and is gone after the second.
        Assert.True(timed == null);
        Quaternion before = spin.transform.rotation;
        Engine.Frame();
        // Passes when one frame turns the object a quarter turn about y, so that the new local +x
        // lands where the old local -z pointed.
        Assert.True(Vector3.Distance(before * new Vector3(0, 0, -1), spin.transform.rotation * new Vector3(1, 0, 0)) < 1e-4f);
    }

    [Fact]
    public void KittenWheatAndHelmetLooksAreSetUp()
    {
        GameObject root = Build("Looks");
        root.SetActive(false);
        var kitten = Build("Kitten", root).AddComponent<KittenAI>();
        var walk = kitten.gameObject.AddComponent<Animation>();
        walk.AddClip(new AnimationClip(), "Walk");
        var skin = kitten.gameObject.AddComponent<SkinnedMeshRenderer>();
        Material[] furs = { new Material(), new Material() };
        Set(kitten, "_animation", walk);
        Set(kitten, "_renderer", skin);
        Set(kitten, "_materials", furs);
        var helmet = Build("Helmet", root).AddComponent<HelmetVisuals>();
        helmet.BandanaCloths = new[] { Build("Bandana", helmet.gameObject).AddComponent<Cloth>() };
        helmet.BandanaCloths[0].gameObject.SetActive(false);
        GameObject cut = Prefab("Game/WheatCut");
        var fields = Enumerable.Range(0, 12).Select(i =>
        {
            var field = Build("Field" + i, root).AddComponent<MythicalWheatField>();
            // Each field gets four stalks at x 0, 1, 2 and 3, so every cut can be matched by x to
            // the stalk it replaced.
            Set(field, "_wheat", Enumerable.Range(0, 4).Select(s => Build("Stalk", field.gameObject, s)).ToArray());
            Set(field, "_wheatCutPrefab", cut);
            return field;
        }).ToArray();
        root.SetActive(true);
        Engine.Frame();

        Assert.Equal(0.6f, walk["Walk"].speed);
        Assert.Contains(skin.material, furs);
        Assert.True(helmet.BandanaCloths[0].gameObject.activeSelf);
        bool whole = false, semi = false, cutAll = false;
        foreach (MythicalWheatField field in fields)
        {
            GameObject[] stalks = Get<GameObject[]>(field, "_wheat");
            // Hidden stalks must form a prefix: counting stops at the first active stalk, and
            // every later stalk must be active.
            int hidden = stalks.TakeWhile(s => !s.activeSelf).Count();
            Assert.All(stalks.Skip(hidden), s => Assert.True(s.activeSelf));
            var cuts = Alive("WheatCut").Where(c => c.transform.parent == field.transform).ToList();
            // Each hidden stalk needs one WheatCut copy parented to its field at the same x, in
            // the same order.
            Assert.Equal(stalks.Take(hidden).Select(s => s.transform.position.x), cuts.Select(c => c.transform.position.x));
            whole |= hidden == 0;
            semi |= hidden > 0 && hidden < stalks.Length;
            cutAll |= hidden == stalks.Length;
        }
        // Across the twelve fields there must be at least one uncut, one partly cut and one fully
        // cut field.
        Assert.True(whole && semi && cutAll);
    }

    static GameObject Build(string name, GameObject parent, float x)
    {
        GameObject go = Build(name, parent);
        go.transform.position = new Vector3(x, 0, 0);
        return go;
    }
}
