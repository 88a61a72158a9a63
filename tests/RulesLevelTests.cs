/*
 * Checks three level rules, each against a fresh engine. The layout check writes a file at the
 * path CheckSceneXml reads, then reads it back to see whether it was kept or replaced by the
 * bundled copy. Obstacle lookups run on a ModelsHelp whose private obstacle array holds 229
 * objects named by position, so each returned name shows which slot was chosen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The layout file's version check, obstacle index mapping and the boss duel's score bands.
public class RulesLevelTests : TestBase
{
    [Theory]
    [InlineData("<sceneroot vertion=\"v02b31\"><mine /></sceneroot>", true)]
    [InlineData("<sceneroot vertion=\"v02b30\"><mine /></sceneroot>", false)]
    [InlineData("<sceneroot><mine /></sceneroot>", false)]
    [InlineData(null, false)]
    public void LayoutFile_KeptOnlyAtCurrentVersion(string saved, bool kept)
    {
        string path = ReadSceneInfoXML.ScrenFilePathXML;
        if (saved != null) File.WriteAllText(path, saved);
        var c = new GameObject().AddComponent<CreatSceneXML>();

        c.CheckSceneXml();

        string text = File.ReadAllText(path);
        // The mine element exists only in the written content, so finding it means the file was
        // kept.
        Assert.Equal(kept, text.Contains("<mine"));
        if (!kept)
        {
            // The bundled copy; the next launch keeps it.
            Assert.Contains("vertion=\"v02b31\"", text);
            Assert.Contains("level=\"-1\"", text);
            // Appending a marker and checking again shows that the bundled copy passes its own
            // check rather than being replaced again.
            File.WriteAllText(path, text + "<!--mine-->");
            c.CheckSceneXml();
            Assert.EndsWith("<!--mine-->", File.ReadAllText(path));
        }
    }

    static ModelsHelp Help()
    {
        var slots = new GameObject[229];
        for (int i = 0; i < slots.Length; i++) slots[i] = new GameObject("slot" + i);
        var h = new GameObject().AddComponent<ModelsHelp>();
        // The field is private, so reflection injects the slots. Their 229 entries cover indices 0
        // to 228.
        typeof(ModelsHelp).GetField("GameObjectObstacles", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(h, slots);
        return h;
    }

    [Theory]
    [InlineData(40, "slot94")]
    [InlineData(202, "slot0")]   // maps to slot 226: falls back to slot 0
    [InlineData(229, "slot0")]   // not in the table
    public void Obstacles_IndexMapsToSlot(int index, string slot)
    {
        Assert.Equal(slot, Help().GetObstacles(index).name);
    }

    [Fact]
    public void Obstacles_RetiredIndexServesALiveOne()
    {
        int[] retired = { 52, 65, 75, 80, 129, 130, 131, 146, 149, 150, 162, 166, 167, 171, 172, 173, 177, 181, 182, 187, 188, 190, 192, 208, 209, 224 };
        var h = Help();
        UnityEngine.Random.InitState(7);
        var live = new HashSet<string>();
        // Every name served by a non-retired index goes into this set. Each retired index is then
        // asked ten times under the fixed seed, and every answer must come from the set.
        for (int i = 0; i < 229; i++)
            if (Array.IndexOf(retired, i) < 0) live.Add(h.GetObstacles(i).name);
        foreach (int r in retired)
            for (int k = 0; k < 10; k++)
                Assert.Contains(h.GetObstacles(r).name, live);
    }

    [Theory]
    [InlineData(176.1f, 2)]
    [InlineData(184f, 1)]
    [InlineData(195f, -1)]
    [InlineData(155f, -2)]
    public void EndWar_ScoreByDistanceFromCentre(float angle, int score)
    {
        // In these cases 176.1 and 184 score positive, while 155 and 195 score negative.
        Assert.Equal(score, new GameObject().AddComponent<BossEndWarObstacle>().AngleToScore(angle));
    }
}
