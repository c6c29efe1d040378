/*
 * Holds one intro slide: a mode byte, three text lines, three short[,] images and a displayFor
 * count, all stored exactly as passed to the constructor with no checks.
 */
namespace Startron {
  internal class IntroSlide {
    public byte mode;
    public short displayFor;
    public short[,] image1;
    public short[,] image2;
    public short[,] image3;
    public string topLine;
    public string middleLine;
    public string bottomLine;

    public IntroSlide (byte mode, string topLine, string middleLine, string bottomLine, short[,] image1, short[,] image2, short[,] image3, short displayFor) {
      this.mode = mode;
      this.topLine = topLine;
      this.middleLine = middleLine;
      this.bottomLine = bottomLine;
      this.image1 = image1;
      this.image2 = image2;
      this.image3 = image3;
      this.displayFor = displayFor;
    }
  }
}
