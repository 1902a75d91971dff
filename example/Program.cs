using System;
using UnityEngine;

/// <summary>
/// Plays one short session as a player would: level 1 of animal type 0 in the menu, the bus parked
/// and its passengers boarded until the level completes, then animal type 1 bought with the cash.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Start(Host.MenuScene);
        var menu = levelUnlockSystem.instance;
        Say("Player opens animal type 0 and picks level 1");
        menu.LoadAnimalPanel();
        menu.LoadKeyLoop(0);
        menu.AnimallevelNumber(1);
        Host.Step();

        Say("Player drives the bus onto the parking point and holds it there");
        CollissionController.instance.transform.position = GameObject.Find("ParkingPoint").transform.position;
        for (int frame = 0; frame < 30 * 30 && !UIManager.instance.LevelCompletePanel.activeSelf; frame++)
        {
            Host.Step();
        }

        Say("Player returns to the menu and buys animal type 1");
        Application.LoadLevel(Host.MenuScene);
        Host.Step();
        GameObject.Find("Shop").GetComponent<CashController>().Unlock(1);
        levelUnlockSystem.instance.LoadKeyLoop(0);
    }

    static void Say(string line) => Console.WriteLine("> " + line);
}
