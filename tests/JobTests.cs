/*
 * Runs Program.Main on scripted console input and checks the status lines it prints. Static object
 * lists, input actions and event subscriptions outlive each run, so Run first calls LoadScene(0),
 * which empties the lists before Main spawns a fresh player. Console input and output are then
 * redirected, and all of Main's output comes back as one string.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests
{
    private static string Run(string commands)
    {
        SceneManager.LoadScene(0);
        StringWriter output = new();
        Console.SetIn(new StringReader(commands));
        Console.SetOut(output);
        Program.Main();
        return output.ToString();
    }

    [Fact]
    public void PauseMenu()
    {
        string output = Run("MenuPressed\nIncreaseSubMenu\nDecreaseSubMenu\nMenuPressed");
        Assert.Contains("menu True 1600 options 0 title 0 | cursor None | locks 1 1", output);
        Assert.Contains("menu False 0 options 0 title -600 | cursor Locked | locks 0 0", output);
    }

    [Fact]
    public void Options()
    {
        string output = Run("MenuPressed\nSetOptionsSubMenu 1\nSetLookSensitivity 40\nSetZoomSensitivity 2\nSwitchToThirdPerson\nSwitchToFirstPerson");
        Assert.Contains("options 400", output);
        Assert.Contains("look 0.2 zoom 2 | third person True", output);
        // [^2] is the last status line, because the output ends with a newline and the split
        // leaves an empty final element.
        Assert.Contains("third person False", output.Split('\n')[^2]);
    }

    [Fact]
    public void Rebinding()
    {
        string output = Run("rebind Jump\npress /Keyboard/j\nGetInputKeybind Jump\nrebind Sprint\npress /Keyboard/Escape");
        Assert.Contains("| button J |", output);
        // The bare "J" is the value GetInputKeybind returned, which Main prints on its own line.
        Assert.Contains("\nJ\n", output);
        Assert.Contains("| button Left Shift |", output);
    }

    [Fact]
    public void SpawnedPlayer()
    {
        // Player.connections is static and keeps counts from earlier tests, so it is read before
        // the run, and the expectation is three more than that.
        int connections = Player.connections;
        string output = Run("rebind Sprint\npress /Keyboard/Escape\npress /Mouse/leftButton\nRebindTest1\npress /Mouse/leftButton");
        Assert.EndsWith($"| player {connections + 3} | {Player.successfulConnections} | False | True\n", output);
        Assert.Equal(20, GameObject.FindObjectOfType<Player>().transform.position.y);
    }

    [Fact]
    public void DeathScreen()
    {
        Assert.Contains("menu False 0 options 0 title -600 | cursor Locked | locks 0 0 | look 0 zoom 0 | third person False | dead True",
            Run("MenuPressed\nOpenDeathScreenTEMP"));
    }

    [Fact]
    public void QuitAndLoadScene()
    {
        // Quitting, like a scene load, stops Main before the next command is read, so MenuPressed
        // never runs.
        Assert.DoesNotContain("menu True", Run("QuitToDesktop\nMenuPressed"));
        Assert.DoesNotContain("menu True", Run("LoadScene 1\nMenuPressed"));
    }
}
