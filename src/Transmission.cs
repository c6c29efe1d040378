/*
 * Holds a message with a seen flag, a frame, optional system, entity and body coordinates, and its
 * text, and converts it to and from a seven-field comma-separated string. Commas and colons in the
 * text are written as <comma/> and <colon/> and restored on reading, so the text cannot add extra
 * fields. Any location values that are not given are set to -1.
 */
using System;

namespace Startron {
  internal class Transmission {
    public bool seen;
    public byte frame;
    public int systemIndex;
    public int entityIndex;
    public int bodyX;
    public int bodyY;
    public int lineCount;
    public string text;

    public Transmission (string transmissionString) {
      string[] transmissionParts = transmissionString.Split(",");
      // Field 6 is the whole text, since ToString escapes every comma inside it; seen is true only
      // for a case-insensitive "true".
      Initialise(transmissionParts[0].ToLower().Equals("true"), byte.Parse(transmissionParts[1]), int.Parse(transmissionParts[2]), int.Parse(transmissionParts[3]), int.Parse(transmissionParts[4]), int.Parse(transmissionParts[5]), transmissionParts[6]);
    }
    public Transmission (byte frame, string text) {
      Initialise(false, frame, -1, -1, -1, -1, text);
    }
    public Transmission (byte frame, int systemIndex, string text) {
      Initialise(false, frame, systemIndex, -1, -1, -1, text);
    }
    public Transmission (byte frame, int systemIndex, int entityIndex, string text) {
      Initialise(false, frame, systemIndex, entityIndex, -1, -1, text);
    }
    public Transmission (byte frame, int systemIndex, int entityIndex, int bodyX, int bodyY, string text) {
      Initialise(false, frame, systemIndex, entityIndex, bodyX, bodyY, text);
    }
    private void Initialise (bool seen, byte frame, int systemIndex, int entityIndex, int bodyX, int bodyY, string text) {
      this.seen = seen;
      this.frame = frame;
      this.systemIndex = systemIndex;
      this.entityIndex = entityIndex;
      this.bodyX = bodyX;
      this.bodyY = bodyY;
      this.text = text.Replace("<comma/>", ",").Replace("<colon/>", ":");
      // Counts the <br/> separators with a floor of 1: "a<br/>b" splits into 2 parts and gives 1,
      // while "a<br/>b<br/>c" gives 2.
      lineCount = text.Split("<br/>").Length - 1;
      if (lineCount < 1) {
        lineCount = 1;
      }
    }
    public override String ToString() {
      return seen.ToString() + "," + frame.ToString() + "," + systemIndex.ToString() + "," + entityIndex.ToString() + "," + bodyX.ToString() + "," + bodyY.ToString() + "," + text.Replace(",", "<comma/>").Replace(":", "<colon/>");
    }
  }
}
