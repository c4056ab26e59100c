using System;

// The game's start: builds the scene, then reads the player's commands, one a line, until quit, end of
// input or the menu's Quitter.
var hote = new Hote();
Console.WriteLine("Fusée: tapez des commandes (frames N, click NOM, axis NOM VALEUR, press/release NOM, show [NOM], quit).");
string ligne;
while (!hote.fini && (ligne = Console.ReadLine()) != null) Console.Write(hote.Executer(ligne));
