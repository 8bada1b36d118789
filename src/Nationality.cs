/*
 * Describes one team by display name, texture names, sock colour and display rotation. num
 * identifies the team: it comes from Global.currentNationNum, and it is -1 for an empty instance,
 * which is what isEmpty checks.
 */
using UnityEngine;

public class Nationality {

    public string name;
    public string shortName;
    public string flagTextureName;
    public string uniformTextureName;
    public int num;
    public float displayRotation;
    public Color sockColor;

    public Nationality() {
        num = -1;
    }

    public Nationality(string n, string f, string u, float rot, Color c) {
        name = n;
        flagTextureName = f;
        uniformTextureName = u;
        num = Global.currentNationNum++;
        shortName = f;
        displayRotation = rot;
        sockColor = c;
    }

    public bool isEmpty() {
        return num == -1;
    }

}
