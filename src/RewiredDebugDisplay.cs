/*
 * Rebuilds a rich-text input debug readout into a UI Text every LateUpdate. The first block shows
 * the gameplay, UI and skip map states the game wants, each green when the map at index 0, 1 or 2
 * matches that state and red otherwise. A second block lists every attached joystick, whether its
 * hardware type is recognized and whether it is assigned. A third lists each player's joysticks
 * and every controller map with its enabled state.
 */
using System;
using System.Text;
using Rewired;
using UnityEngine;
using UnityEngine.UI;

public class RewiredDebugDisplay : MonoBehaviour {

   public Text cText;

   void LateUpdate () {
      UpdateDisplay();
   }

   bool MapInCorrectState (int mapIndex, bool targetState) {
      // Compares the wanted state with the enabled flag of the map at this index, so true means
      // the wanted state is already applied.
      return targetState == App.reinput.controllers.maps.GetMap(mapIndex).enabled;
   }
   void UpdateDisplay () {
      string redOpen = ColourManager.GetRichTextTagOpen( Color.red );
      string greenOpen = ColourManager.GetRichTextTagOpen( Color.green );
      string close = ColourManager.richTextTagClose;

      bool targetGameplay = ControllerMapEnabling.GetTargetGameplay();
      bool targetUI = ControllerMapEnabling.GetTargetUI();
      bool targetSkip = ControllerMapEnabling.GetTargetSkip();

      var text = new StringBuilder();

      // The yellow tag opened here is closed by the second close at the end of the skip line,
      // after the skip line's own colour tag closes.
      text.Append($"{ColourManager.GetRichTextTagOpen(Color.yellow)}Gameplay: {(MapInCorrectState(0, targetGameplay) ? greenOpen : redOpen)}{targetGameplay}{close}" +
                  $"\nUI: {(MapInCorrectState(1, targetUI) ? greenOpen : redOpen)}{targetUI}{close}" +
                  $"\nSkip: {(MapInCorrectState(2, targetSkip) ? greenOpen : redOpen)}{targetSkip}{close}{close}\n");

      text.Append(ColourManager.GetRichTextTagOpen(Color.white));
      text.Append($"{ReInput.controllers.joystickCount} joysticks attached.");
      for (int i = 0; i < ReInput.controllers.joystickCount; i++) {
         Joystick j = ReInput.controllers.Joysticks[i];
         text.Append( $"\n[{i}] Joystick: {j.name}" +
                      $"\nHardware Name: {j.hardwareName}" +
                      $"\nRecognized: {(j.hardwareTypeGuid != Guid.Empty ? "Yes" : "No")}" +
                      $"\nAssigned: {(ReInput.controllers.IsControllerAssigned(j.type, j) ? "Yes" : "No")}" );
      }
      text.Append(close);

      text.Append(ColourManager.GetRichTextTagOpen(Color.cyan));
      foreach (Rewired.Player rePlayer in ReInput.players.Players) {
         text.Append( $"\nPlayerId = {rePlayer.id} joysticks assigned: {rePlayer.controllers.joystickCount}" );
         foreach (Joystick j in rePlayer.controllers.Joysticks) {
            text.Append( $"\nJoystick: {j.name}" +
                         $"\nRecognized: {(j.hardwareTypeGuid != Guid.Empty ? "Yes" : "No")}" );

            foreach (ControllerMap map in rePlayer.controllers.maps.GetMaps(j.type, j.id)) {
               // Each map entry opens and closes its own white tag inside the cyan block, so the
               // tags stay nested.
               text.Append( $"{ColourManager.GetRichTextTagOpen(Color.white)}" +
                            $"\nController Map {ReInput.mapping.GetMapCategory(map.categoryId).id}: {ReInput.mapping.GetMapCategory(map.categoryId).name}" +
                            $"\n{close}" );

               text.Append(map.enabled ? ColourManager.GetRichTextTagOpen(Color.magenta) : ColourManager.GetRichTextTagOpen(Color.grey));
               text.Append($"enabled = {map.enabled.ToString()}{close}");
            }
         }
      }
      text.Append(close);

      cText.text = text.ToString();
   }
}
