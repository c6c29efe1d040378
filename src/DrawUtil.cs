/*
 * Provides the program's console drawing layer. Every method draws into one shared off-screen grid
 * of ColouredChar cells, indexed [x, y], which CreateScreen allocates and Render sends to the
 * Windows or Linux console. The three DrawCharacter overloads are the clipping primitive most
 * other methods go through, and they silently drop off-screen writes. Filled round bodies (filled
 * circles, suns, spheres) are first plotted into a 64x64 scratch buffer at twice the vertical
 * resolution; DrawCircleBuffer then packs two buffer rows into each console cell using half-block
 * glyphs. Outline shapes, text, boxes, lines, map tiles, connectors and sprites plot straight onto
 * the screen, and text methods treat '₧' as a transparent cell.
 */
using System;

namespace Startron
{
   /// <summary>
   /// All state is static, so every caller in the process draws into the same single frame and
   /// shares the same scratch buffer.
   /// </summary>
   class DrawUtil
   {
      /// <summary>
      /// Scratch canvas for filled round shapes, centred on (32,32). The first index is horizontal
      /// and the second is vertical at two entries per console row. Entries are 0, 1 or 2, as
      /// DrawCircleBuffer reads them.
      /// </summary>
      private static byte[,] circleBuffer = new byte[64, 64];
      /// <summary>
      /// Kept equal to the dimensions of screen so the bounds checks in the drawing methods match
      /// the array.
      /// </summary>
      private static short screenWidth;
      private static short screenHeight;
      /// <summary>
      /// Null until CreateScreen runs; every drawing method indexes it, so CreateScreen has to come
      /// first.
      /// </summary>
      private static ConsoleUtil.ColouredChar[,] screen;
      /// <summary>
      /// Shared generator behind the random sun surfaces and the tiles whose colour or visibility
      /// changes from call to call.
      /// </summary>
      private static readonly Random random = new Random();

      /// <summary>
      /// Replaces the whole buffer, discarding anything already drawn, and records the new size
      /// that every bounds check uses.
      /// </summary>
      public static void CreateScreen(short newScreenWidth, short newScreenHeight)
      {
         screen = new ConsoleUtil.ColouredChar[newScreenWidth, newScreenHeight];
         screenWidth = newScreenWidth;
         screenHeight = newScreenHeight;
      }

      /// <summary>
      /// Resets each cell to a space in colour 15 on colour 0. Those are the colours DrawText uses
      /// for its glyphs and the background a box-free screen shows.
      /// </summary>
      public static void ClearScreenBuffer()
      {
         for (int x = 0; x < screenWidth; x++)
         {
            for (int y = 0; y < screenHeight; y++)
            {
               screen[x, y].Character = ' ';
               screen[x, y].FrontColour = 15;
               screen[x, y].BackColour = 0;
            }
         }
      }

      /// <summary>
      /// Hands the complete buffer to the platform renderer chosen by ProgramUtil.isWindows.
      /// Nothing is cleared here, so cells persist into the next frame until they are overdrawn or
      /// ClearScreenBuffer runs.
      /// </summary>
      public static void Render()
      {
         if (ProgramUtil.isWindows)
         {
            WindowsConsole.RenderScreen(screen);
         }
         else
         {
            LinuxConsole.RenderScreen(screen);
         }
      }

      /// <summary>
      /// Shape routines only ever set entries to non-zero values and never reset them, so each
      /// rasterisation must start from this zeroed state or the previous shape leaks into the next
      /// one.
      /// </summary>
      public static void ClearCircleBuffer()
      {
         for (int y = 0; y < 64; y++)
         {
            for (int x = 0; x < 64; x++)
            {
               circleBuffer[x, y] = 0;
            }
         }
      }

      /// <summary>
      /// Turns each pair of buffer entries (col, col+1) into one console cell, with col as the
      /// upper half and col+1 as the lower half. Buffer centre (32,32) lands on (x, y). The row
      /// offset is applied as-is horizontally and the vertical offset is halved, so row 40, col 36
      /// lands at (x+8, y+2). Where a half is transparent, only the front colour is set, so that
      /// half keeps whatever background the cell already had.
      /// </summary>
      private static void DrawCircleBuffer(short frontColour, short backColour, int x, int y)
      {
         // 0 = transparent, 1 = filled back colour, 2 = filled
         for (int row = 0; row < 64; row++)
         {
            // Steps by two because each console cell consumes two vertical entries. col is always
            // even here, so (col - 32) * 0.5 is an exact integer from -16 to 15.
            for (int col = 0; col < 64; col += 2)
            {
               switch (circleBuffer[row, col])
               {
                  case 0:
                     // Upper half transparent. Only the lower half is painted, using '▄' in the
                     // front-colour slot.
                     switch (circleBuffer[row, col + 1])
                     {
                        case 0:
                           break;

                        case 1:
                           // Example: with the pair (0,1), the lower half shows backColour and the
                           // top half shows the cell's old background.
                           DrawCharacter(backColour, '▄', x + row - 32, (int)(y + (col - 32) * 0.5f));
                           break;

                        case 2:
                           DrawCharacter(frontColour, '▄', x + row - 32, (int)(y + (col - 32) * 0.5f));
                           break;

                        default:
                           break;
                     }
                     break;

                  case 1:
                     switch (circleBuffer[row, col + 1])
                     {
                        case 0:
                           // Lower half transparent. '▀' in backColour covers the top, and the
                           // existing background stays visible below.
                           DrawCharacter(backColour, '▀', x + row - 32, (int)(y + (col - 32) * 0.5f));
                           break;

                        case 1:
                           // Both halves use backColour, so a full block with matching front and
                           // back colours is written.
                           DrawCharacter(backColour, backColour, '█', x + row - 32, (int)(y + (col - 32) * 0.5f));
                           break;

                        case 2:
                           // The front colour fills the lower half through '▄' and the back colour
                           // fills the upper half through the cell background.
                           DrawCharacter(frontColour, backColour, '▄', x + row - 32, (int)(y + (col - 32) * 0.5f));
                           break;

                        default:
                           break;
                     }

                     break;

                  case 2: // top full
                     switch (circleBuffer[row, col + 1])
                     {
                        case 0:
                           // Front colour on top; the bottom keeps the cell's old background
                           // because only the front colour is written.
                           DrawCharacter(frontColour, '▀', x + row - 32, (int)(y + (col - 32) * 0.5f));
                           break;

                        case 1:
                           // Mirror of the 1/2 case: '▀' puts the front colour above and the back
                           // colour below.
                           DrawCharacter(frontColour, backColour, '▀', x + row - 32, (int)(y + (col - 32) * 0.5f));
                           break;

                        case 2:
                           DrawCharacter(frontColour, frontColour, '█', x + row - 32, (int)(y + (col - 32) * 0.5f));
                           break;

                        default:
                           break;
                     }

                     break;
               }


            }
         }
      }

      /// <summary>
      /// Coordinates outside the screen are ignored rather than raising an error, so shapes may be
      /// plotted partly off-screen. This overload replaces only the glyph and keeps both colours.
      /// </summary>
      public static void DrawCharacter(char character, int x, int y)
      {
         if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight)
         {
            screen[x, y].Character = character;
         }
      }

      /// <summary>
      /// Leaves the background untouched. This is why text drawn over a DrawBox area keeps the box
      /// colour behind it.
      /// </summary>
      public static void DrawCharacter(short frontColour, char character, int x, int y)
      {
         if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight)
         {
            screen[x, y].Character = character;
            screen[x, y].FrontColour = frontColour;
         }
      }

      public static void DrawCharacter(short frontColour, short backColour, char character, int x, int y)
      {
         if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight)
         {
            screen[x, y].Character = character;
            screen[x, y].FrontColour = frontColour;
            screen[x, y].BackColour = backColour;
         }
      }

      public static void DrawButton(string text, short backColour, int xStart, int yStart)
      {
         DrawButton(text, backColour, xStart, yStart, 0);
      }

      public static void DrawButton(string text, short backColour, int xStart, int yStart, int padding)
      {
         // Box width is the text length plus one column on each side plus padding on each side,
         // and it is three rows tall. Example: "OK" with padding 1 at (10,5) fills columns 10..15
         // and rows 5..7, with the text at (12,6).
         DrawBox(backColour, xStart, yStart, xStart + text.Length + 2 + padding * 2, yStart + 3);
         DrawText(text, xStart + 1 + padding, yStart + 1);
      }

      public static void DrawButton(string text, short backColour, int xStart, int yStart, int padding, char highlightCharacter)
      {
         DrawBox(backColour, xStart, yStart, xStart + text.Length + 2 + padding * 2, yStart + 3);
         // Same layout as the padded overload, with the first matching character of the label
         // recoloured by the highlight DrawText overload.
         DrawText(text, xStart + 1 + padding, yStart + 1, highlightCharacter);
      }

      /// <summary>
      /// Writes the segments separated by the literal "&lt;br/&gt;" on consecutive rows starting at
      /// yStart, in colour 15 over the existing background. The appended marker only adds an empty
      /// final segment, which draws nothing.
      /// </summary>
      public static void DrawMultilineText(string text, int xStart, int yStart)
      {
         text += "<br/>";

         string[] multilineSplit = text.Split("<br/>", StringSplitOptions.None);
         int index = 0;

         foreach (string line in multilineSplit)
         {
            char[] charArray = line.ToCharArray();

            for (int i = 0; i < charArray.Length; i++)
            {
               // Only the right edge is tested here; negative columns and out-of-range rows are
               // dropped by DrawCharacter. '₧' is skipped so the cell underneath stays visible.
               if ((xStart + i) < screenWidth && charArray[i] != '₧')
               {
                  DrawCharacter(15, charArray[i], xStart + i, yStart + index);
               }
            }

            index++;
         }
      }

      /// <summary>
      /// Draws one row in colour 15 and leaves backgrounds unchanged. A string that runs past the
      /// right edge is truncated rather than wrapped.
      /// </summary>
      public static void DrawText(string text, int xStart, int yStart)
      {
         char[] charArray = text.ToCharArray();

         for (int i = 0; i < charArray.Length; i++)
         {
            if ((xStart + i) < screenWidth && charArray[i] != '₧')
            {
               DrawCharacter(15, charArray[i], xStart + i, yStart);
            }
         }
      }

      /// <summary>
      /// Draws the text like the three-argument overload, then marks one character as a hotkey by
      /// setting its front colour to 4.
      /// </summary>
      public static void DrawText(string text, int xStart, int yStart, char highlightCharacter)
      {
         char[] charArray = text.ToCharArray();

         for (int i = 0; i < charArray.Length; i++)
         {
            if ((xStart + i) < screenWidth && charArray[i] != '₧')
            {
               DrawCharacter(15, charArray[i], xStart + i, yStart);
            }
         }
         // The search runs on a lower-cased copy, so only a lower-case highlightCharacter can
         // match, and only its first occurrence is marked. Example: "Quit" with 'q' gives index 0,
         // and the cell at xStart turns colour 4.
         int index = text.ToLower().IndexOf(highlightCharacter);

         // This writes into screen directly rather than through DrawCharacter, so it repeats the
         // full bounds check itself.
         if (index > -1 && (xStart + index) >= 0 && (xStart + index) < screenWidth && yStart >= 0 && yStart < screenHeight)
         {
            screen[xStart + index, yStart].FrontColour = 4;
         }

      }

      /// <summary>
      /// Same as DrawText, but the glyph colour comes from the caller.
      /// </summary>
      public static void DrawColouredText(string text, short colour, int xStart, int yStart)
      {
         char[] charArray = text.ToCharArray();

         for (int i = 0; i < charArray.Length; i++)
         {
            if ((xStart + i) < screenWidth && charArray[i] != '₧')
            {
               DrawCharacter(colour, charArray[i], xStart + i, yStart);
            }
         }
      }

      public static void DrawCentreText(string text, int xStart, int yStart)
      {
         char[] charArray = text.ToCharArray();

         // Moves the start left by half the length, rounded down. "ABCDE" centred on 40 starts at
         // 38, so 'C' sits on 40; "ABCD" starts at 38 and covers 38..41.
         xStart -= charArray.Length / 2;

         for (int i = 0; i < charArray.Length; i++)
         {
            if ((xStart + i) < screenWidth && charArray[i] != '₧')
            {
               DrawCharacter(15, charArray[i], xStart + i, yStart);
            }
         }
      }

      public static void DrawRightText(string text, int xStart, int yStart)
      {
         char[] charArray = text.ToCharArray();

         // Puts the last character on xStart. Example: "12345" at 40 starts at 36. For an empty
         // string the start moves right by one, but nothing is drawn.
         xStart -= charArray.Length - 1;

         for (int i = 0; i < charArray.Length; i++)
         {
            if ((xStart + i) < screenWidth && charArray[i] != '₧')
            {
               DrawCharacter(15, charArray[i], xStart + i, yStart);
            }
         }
      }

      /// <summary>
      /// xEnd and yEnd are exclusive. Each cell inside becomes a space with colour as background,
      /// except the four corners. The front colour of interior cells is left as it was, and text
      /// written later in colour 15 sits on the box background.
      /// </summary>
      public static void DrawBox(short colour, int xStart, int yStart, int xEnd, int yEnd)
      {
         for (int x = xStart; x < xEnd; x++)
         {
            for (int y = yStart; y < yEnd; y++)
            {
               // top corners
               if ((x == xStart && y == yStart) || (x == xEnd - 1 && y == yStart))
               {
                  // '▄' with only the front colour set leaves the corner's upper half in its
                  // previous background, trimming each top corner by half a cell. The bottom
                  // corners mirror this with '▀'.
                  DrawCharacter(colour, '▄', x, y);
               }
               else if ((x == xStart && y == yEnd - 1) || (x == xEnd - 1 && y == yEnd - 1))
               {
                  DrawCharacter(colour, '▀', x, y);
               }
               else if (x >= 0 && x < screenWidth && y >= 0 && y < screenHeight)
               {
                  // Written directly to the buffer, so this branch carries its own bounds check;
                  // the corner branches rely on DrawCharacter's check.
                  screen[x, y].Character = ' ';
                  screen[x, y].BackColour = colour;
               }
            }
         }
      }

      /// <summary>
      /// Draws a straight line when the ends share an axis and an L-shaped elbow otherwise. In the
      /// elbow cases the vertical leg always runs along the left-hand column and the horizontal leg
      /// along the row of the right-hand point, with the corner glyph at their meeting cell.
      /// Example: (2,3) to (6,1) draws '─' on row 1 from x 2 to 6, '│' in column 2 from y 1 to 3,
      /// and '┌' at (2,1).
      /// </summary>
      public static void DrawLine(short frontColour, int startX, int startY, int endX, int endY)
      {
         if (startX == endX)
         {
            // Loops always run from the smaller coordinate to the larger one, so the argument
            // order does not matter for straight lines.
            if (startY > endY)
            {
               for (int y = endY; y <= startY; y++)
               {
                  DrawCharacter(frontColour, '│', startX, y);
               }
            }
            else
            {
               for (int y = startY; y <= endY; y++)
               {
                  DrawCharacter(frontColour, '│', startX, y);
               }
            }
         }
         else if (startY == endY)
         {
            if (startX > endX)
            {
               for (int x = endX; x <= startX; x++)
               {
                  DrawCharacter(frontColour, '─', x, startY);
               }
            }
            else
            {
               for (int x = startX; x <= endX; x++)
               {
                  DrawCharacter(frontColour, '─', x, startY);
               }
            }
         }
         else if (startX < endX)
         {
            if (startY < endY)
            {
               for (int x = startX; x <= endX; x++)
               {
                  DrawCharacter(frontColour, '─', x, endY);
               }

               for (int y = startY; y <= endY; y++)
               {
                  DrawCharacter(frontColour, '│', startX, y);
               }

               // The corner is drawn after both legs and overwrites the '─' or '│' that each leg
               // left on the shared cell.
               DrawCharacter(frontColour, '└', startX, endY);
            }
            else
            {
               for (int x = startX; x <= endX; x++)
               {
                  DrawCharacter(frontColour, '─', x, endY);
               }

               for (int y = endY; y <= startY; y++)
               {
                  DrawCharacter(frontColour, '│', startX, y);
               }

               DrawCharacter(frontColour, '┌', startX, endY);
            }
         }
         else
         {
            if (startY < endY)
            {
               for (int x = endX; x <= startX; x++)
               {
                  DrawCharacter(frontColour, '─', x, startY);
               }

               for (int y = startY; y <= endY; y++)
               {
                  DrawCharacter(frontColour, '│', endX, y);
               }

               // The point with the larger x is the start here, so the horizontal leg uses startY
               // and the vertical leg uses endX.
               DrawCharacter(frontColour, '┌', endX, startY);
            }
            else
            {
               for (int x = endX; x <= startX; x++)
               {
                  DrawCharacter(frontColour, '─', x, startY);
               }

               for (int y = endY; y <= startY; y++)
               {
                  DrawCharacter(frontColour, '│', endX, y);
               }

               DrawCharacter(frontColour, '└', endX, startY);
            }
         }
      }

      /// <summary>
      /// Elbow connector whose bend depends on direction rather than on which point lies further
      /// left. Even values and unknown values leave the start point vertically, giving a bend at
      /// (startX, endY). Values 1 and 3 leave it horizontally, giving a bend at (endX, startY).
      /// Example: (2,1) to (6,4) with direction 0 draws '│' down column 2, '─' along row 4 and '└'
      /// at (2,4); with direction 1 it draws '─' along row 1, '│' down column 6 and '┐' at (6,1).
      /// </summary>
      public static void DrawLine(short frontColour, int startX, int startY, int endX, int endY, byte direction)
      {
         switch (direction)
         {
            case 0:
            case 2:
            default:
               // The corner glyph is chosen from the relative position of the end point so that
               // the two legs join visually. The corner is drawn last and overwrites the leg
               // glyphs at the bend.
               if (startX < endX)
               {
                  if (startY < endY)
                  {
                     for (int y = startY; y <= endY; y++)
                     {
                        DrawCharacter(frontColour, '│', startX, y);
                     }

                     for (int x = startX; x <= endX; x++)
                     {
                        DrawCharacter(frontColour, '─', x, endY);
                     }

                     DrawCharacter(frontColour, '└', startX, endY);
                  }
                  else
                  {
                     for (int y = endY; y <= startY; y++)
                     {
                        DrawCharacter(frontColour, '│', startX, y);
                     }

                     for (int x = startX; x <= endX; x++)
                     {
                        DrawCharacter(frontColour, '─', x, endY);
                     }

                     DrawCharacter(frontColour, '┌', startX, endY);
                  }
               }
               else
               {
                  if (startY < endY)
                  {
                     for (int y = startY; y <= endY; y++)
                     {
                        DrawCharacter(frontColour, '│', startX, y);
                     }

                     for (int x = endX; x <= startX; x++)
                     {
                        DrawCharacter(frontColour, '─', x, endY);
                     }

                     DrawCharacter(frontColour, '┘', startX, endY);
                  }
                  else
                  {
                     for (int y = endY; y <= startY; y++)
                     {
                        DrawCharacter(frontColour, '│', startX, y);
                     }

                     for (int x = endX; x <= startX; x++)
                     {
                        DrawCharacter(frontColour, '─', x, endY);
                     }

                     DrawCharacter(frontColour, '┐', startX, endY);
                  }
               }

               break;

            case 1:
            case 3:
               // Horizontal-first variant: the leg along startY runs between the two x values, and
               // the vertical leg drops or rises in column endX.
               if (startX < endX)
               {
                  if (startY < endY)
                  {
                     for (int x = startX; x <= endX; x++)
                     {
                        DrawCharacter(frontColour, '─', x, startY);
                     }

                     for (int y = startY; y <= endY; y++)
                     {
                        DrawCharacter(frontColour, '│', endX, y);
                     }

                     DrawCharacter(frontColour, '┐', endX, startY);
                  }
                  else
                  {
                     for (int x = startX; x <= endX; x++)
                     {
                        DrawCharacter(frontColour, '─', x, startY);
                     }

                     for (int y = endY; y <= startY; y++)
                     {
                        DrawCharacter(frontColour, '│', endX, y);
                     }

                     DrawCharacter(frontColour, '┘', endX, startY);
                  }
               }
               else
               {
                  if (startY < endY)
                  {
                     for (int x = endX; x <= startX; x++)
                     {
                        DrawCharacter(frontColour, '─', x, startY);
                     }

                     for (int y = startY; y <= endY; y++)
                     {
                        DrawCharacter(frontColour, '│', endX, y);
                     }

                     DrawCharacter(frontColour, '┌', endX, startY);
                  }
                  else
                  {
                     for (int x = endX; x <= startX; x++)
                     {
                        DrawCharacter(frontColour, '─', x, startY);
                     }

                     for (int y = endY; y <= startY; y++)
                     {
                        DrawCharacter(frontColour, '│', endX, y);
                     }

                     DrawCharacter(frontColour, '└', endX, startY);
                  }
               }

               break;
         }
      }

      /// <summary>
      /// Plots 120 outline points, one every 3 degrees, directly onto the screen in one glyph and
      /// colour pair. The outline spans radius columns to each side but only about radius/2 rows up
      /// and down, because the vertical offset is halved.
      /// </summary>
      public static void DrawCircle(short frontColour, short backColour, int x, int y, int radius, char character)
      {
         for (int degrees = 0; degrees < 360; degrees += 3)
         {
            // 0.017453292519943295 is π/180, converting degrees to radians. Degree 0 is straight
            // up (col = -radius/2) and 90 is to the right. The casts truncate toward zero.
            int row = (int)(Math.Sin(degrees * 0.017453292519943295) * radius);
            int col = (int)((-Math.Cos(degrees * 0.017453292519943295) * radius) * 0.5);

            DrawCharacter(frontColour, backColour, character, x + row, y + col);
         }
      }

      /// <summary>
      /// Fills a disc through the scratch buffer. The disc is drawn at twice the vertical
      /// resolution and packed into half-block cells, so it has the same proportions as DrawCircle
      /// but smoother top and bottom edges.
      /// </summary>
      public static void DrawFilledCircle(short colour, int x, int y, int radius)
      {
         ClearCircleBuffer();

         for (int degrees = 0; degrees < 360; degrees += 3)
         {
            // For each of the 120 angles, radii 1, 1.5, … up to radius+0.5 are sampled, so radius
            // 3 gives six samples per angle. Truncation also lands samples on the centre cell.
            for (float newRadius = 1; newRadius <= (radius + 0.5f); newRadius += 0.5f)
            {
               int row = (int)(Math.Sin(degrees * 0.017453292519943295) * newRadius);
               int col = (int)((-Math.Cos(degrees * 0.017453292519943295) * newRadius));

               // Indices must stay within 0..63, which limits radius to 31 at most; a larger
               // radius indexes outside the buffer and throws. Only value 1 is ever written here.
               circleBuffer[32 + row, 32 + col] = 1;
            }
         }

         // Passing the same colour for front and back makes every filled half the same colour.
         // Cells outside the disc stay transparent.
         DrawCircleBuffer(colour, colour, x, y);
      }

      /// <summary>
      /// Draws concentric rings straight onto the screen with '≡'. Rings inside radius/2 use
      /// secondaryColour and the rest use primaryColour. Each ring is 120 points with the vertical
      /// offset halved, and masterAngleOffset rotates the whole pattern.
      /// </summary>
      public static void DrawGasGiant(short primaryColour, short secondaryColour, int x, int y, int radius, float angleOffset, int masterAngleOffset)
      {
         float angleMod = 360;
         int midRadius = radius / 2;

         for (int outerRadius = 1; outerRadius <= radius; outerRadius++)
         {
            // Each ring starts at the truncated angleMod. Because angleMod shrinks by angleOffset
            // per ring, the sample positions of successive rings are rotated against one another.
            for (int degrees = (int)angleMod; degrees < (360 + angleMod); degrees += 3)
            {
               int row = (int)(Math.Sin((masterAngleOffset + degrees) * 0.017453292519943295) * outerRadius);
               int col = (int)((-Math.Cos((masterAngleOffset + degrees) * 0.017453292519943295) * outerRadius) * 0.5);

               DrawCharacter(outerRadius < midRadius ? secondaryColour : primaryColour, '≡', x + row, y + col);
            }

            // Example: angleOffset 1.5 starts rings at degree 360, 358 (358.5 truncated), 357, 355
            // and so on. The fraction is kept in the float, so it is not lost between rings.
            angleMod -= angleOffset;
         }

         // The centre cell is set explicitly in the inner colour.
         DrawCharacter(secondaryColour, '≡', x, y);
      }

      /// <summary>
      /// Draws a solid lumpy blob from 18 spokes spaced 20 degrees apart. Each spoke is filled
      /// outward from radius 1, with the vertical offset halved. angle rotates the blob. Each
      /// plotted cell must also fall inside [leftBound, rightBound) x [topBound, bottomBound),
      /// which lets the caller clip the rock to a region smaller than the screen.
      /// </summary>
      public static void DrawRock(short frontColour, short backColour, int x, int y, int radius, char character, int angle, int topBound, int bottomBound, int leftBound, int rightBound)
      {
         int midRadius = radius / 2;

         for (int degrees = 0; degrees < 360; degrees += 20)
         {
            int checkRadius = radius;

            // Every third spoke (0, 60, 120 … 300 degrees, six in all) stops at half the radius.
            // Example: radius 6 gives long spokes of 6 and short ones of 3, which dents the
            // outline.
            if ((degrees % 60) == 0)
            {
               checkRadius = midRadius;
            }

            for (int outerRadius = 1; outerRadius <= checkRadius; outerRadius++)
            {
               int row = (int)(Math.Sin((angle + degrees) * 0.017453292519943295) * outerRadius);
               int col = (int)((-Math.Cos((angle + degrees) * 0.017453292519943295) * outerRadius) * 0.5);

               if (((x + row >= leftBound) && (x + row < rightBound) && (y + col >= topBound) && (y + col < bottomBound)))
               {
                  DrawCharacter(frontColour, backColour, character, x + row, y + col);
               }

            }
         }

         // The centre cell is handled separately, under the same clipping rectangle.
         if ((x >= leftBound) && (x < rightBound) && (y >= topBound) && (y < bottomBound))
         {
            DrawCharacter(frontColour, backColour, character, x, y);
         }
      }

      /// <summary>
      /// Fills a disc in the scratch buffer like DrawFilledCircle, but gives each sample a random
      /// value of 1 or 2. The surface is therefore speckled in the two colours, and the pattern
      /// changes on every call.
      /// </summary>
      public static void DrawSun(short frontColour, short backColour, int x, int y, int radius)
      {
         ClearCircleBuffer();

         int increment = 2;

         // Suns wider than 6 sample every degree instead of every second one, so the larger disc
         // keeps enough samples per ring. The radius must still stay at 31 or less for the buffer.
         if (radius > 6)
         {
            increment = 1;
         }

         for (int degrees = 0; degrees < 360; degrees += increment)
         {
            for (float newRadius = 1; newRadius <= (radius + 0.5f); newRadius += 0.5f)
            {
               int row = (int)(Math.Sin(degrees * 0.017453292519943295) * newRadius);
               int col = (int)((-Math.Cos(degrees * 0.017453292519943295) * newRadius));

               // random.Next(2) returns 0 or 1, so the stored value is 1 (back colour) or 2 (front
               // colour). When samples overlap on one cell, the last write wins.
               circleBuffer[32 + row, 32 + col] = (byte)((1 + random.Next(2)));
            }
         }


         DrawCircleBuffer(frontColour, backColour, x, y);
      }

      /// <summary>
      /// Fills a disc split into two halves by angle. Samples within 90 degrees either side of
      /// angleFromLight store 1 and are drawn in colour; all others store 2 and are drawn in
      /// litColour, because DrawCircleBuffer maps 1 to its back colour and 2 to its front colour.
      /// Degree 0 is straight up, increasing clockwise.
      /// </summary>
      public static void DrawSphere(short litColour, short colour, int x, int y, int radius, int angleFromLight)
      {
         ClearCircleBuffer();

         for (int degrees = 0; degrees < 360; degrees += 2)
         {
            for (float newRadius = 1; newRadius <= (radius + 0.5f); newRadius += 0.5f)
            {
               int row = (int)(Math.Sin(degrees * 0.017453292519943295) * newRadius);
               int col = (int)((-Math.Cos(degrees * 0.017453292519943295) * newRadius));

               // The light angle is reset for every sample, so the wrap adjustments below never
               // accumulate.
               int lightAngle = angleFromLight;

               // These two shifts let the ±90 window cross the 0/360 boundary. Example: light 330
               // becomes -30 for samples under 90 degrees, so the window (-120, 60) covers 0..58.
               // Light 30 becomes 390 for samples over 270, so the window (300, 480) covers
               // 302..358.
               if (degrees < 90 && lightAngle + 90 > 360)
               {
                  lightAngle -= 360;
               }
               if (degrees > 270 && lightAngle - 90 < 0)
               {
                  lightAngle += 360;
               }

               // The comparisons are strict, so samples exactly 90 degrees from the light fall
               // into the value-2 half.
               circleBuffer[32 + row, 32 + col] = (byte)((degrees > lightAngle - 90 && degrees < lightAngle + 90 ? 1 : 2));
            }
         }

         DrawCircleBuffer(litColour, colour, x, y);
      }

      /// <summary>
      /// Draws nested rings of '≡' whose starting angle keeps advancing, producing a spiral. Rings
      /// inside a third of the radius are colour 15, up to two thirds colour 5, and beyond that
      /// colour 1. Nothing is drawn when gapSize is 1 or less.
      /// </summary>
      public static void DrawGalaxy(int x, int y, int radius, int gapSize, float masterAngleOffset)
      {
         // A zero or negative step would stop the spiral from turning, so it is replaced with 0.1.
         if (masterAngleOffset <= 0)
         {
            masterAngleOffset = 0.1f;
         }

         int coreRadius = radius / 3;
         int midRadius = coreRadius * 2;
         short colour;
         float masterAngle = 0;

         for (int angleOffset = 1; angleOffset < gapSize; angleOffset += 1)
         {
            // For each angleOffset, rings are spaced angleOffset apart, so later passes add
            // progressively sparser sets of rings over the same disc.
            for (int outerRadius = 1; outerRadius <= radius; outerRadius += angleOffset)
            {
               int angle = (int)masterAngle;

               if (outerRadius < coreRadius)
               {
                  colour = 15;
               }
               else if (outerRadius < midRadius)
               {
                  colour = 5;
               }
               else
               {
                  colour = 1;
               }

               // The angular step grows with the radius, so a large galaxy gets few points per
               // ring. Example: radius 30 with angleOffset 1 steps 31 degrees, giving 12 points (0
               // to 341) per ring.
               for (int degrees = angle; degrees < (360 + angle); degrees += (radius + angleOffset))
               {
                  int row = (int)(Math.Sin(degrees * 0.017453292519943295) * outerRadius);
                  int col = (int)((-Math.Cos(degrees * 0.017453292519943295) * outerRadius) * 0.5);

                  DrawCharacter(colour, '≡', x + row, y + col);
                  // Advanced per plotted point, and each ring starts at the truncated total. With
                  // the 12 points above and an offset of 0.1, each ring starts 1.2 degrees further
                  // round, accumulated as a float.
                  masterAngle += masterAngleOffset;
               }
            }
         }
      }

      /// <summary>
      /// Draws rings of '≡' out to radius, with the same spiral start-angle drift as DrawGalaxy.
      /// Core rings are colour 1, middle rings colour 4 and outer rings colour 5. Points that fall
      /// off one edge of the screen reappear on the opposite edge, so a nebula larger than the
      /// screen tiles across it.
      /// </summary>
      public static void DrawNebula(int x, int y, int radius, int gapSize, float masterAngleOffset)
      {
         if (masterAngleOffset <= 0)
         {
            masterAngleOffset = 0.1f;
         }

         int coreRadius = radius / 3;
         int midRadius = coreRadius * 2;
         short colour;
         float masterAngle = 0;

         // gapSize must be at least 1, otherwise outerRadius never grows and this loop never ends.
         // Example: radius 150 with gap 2 draws rings 1, 3, … 149.
         for (int outerRadius = 1; outerRadius <= radius; outerRadius += gapSize)
         {
            int angle = (int)masterAngle;

            if (outerRadius < coreRadius)
            {
               colour = 1;
            }
            else if (outerRadius < midRadius)
            {
               colour = 4;
            }
            else
            {
               colour = 5;
            }

            // The step is radius + 1 - outerRadius, which is never below 1. Inner rings get few
            // points and the outermost gets the most; with radius 150, ring 149 steps 2 degrees
            // for 180 points.
            for (int degrees = angle; degrees < (360 + angle); degrees += (radius + 1 - outerRadius))
            {
               int row = (int)(Math.Sin(degrees * 0.017453292519943295) * outerRadius);
               int col = (int)((-Math.Cos(degrees * 0.017453292519943295) * outerRadius) * 0.5);

               int drawX = x + row;
               int drawY = y + col;

               // Wraps using GameState's screen size rather than this class's. The loops handle
               // offsets several screens away, and DrawCharacter still clips if the two sizes
               // differ.
               while (drawX < 0)
               {
                  drawX += GameState.screenWidth;
               }
               while (drawX >= GameState.screenWidth)
               {
                  drawX -= GameState.screenWidth;
               }
               while (drawY < 0)
               {
                  drawY += GameState.screenHeight;
               }
               while (drawY >= GameState.screenHeight)
               {
                  drawY -= GameState.screenHeight;
               }

               DrawCharacter(colour, '≡', drawX, drawY);
               masterAngle += masterAngleOffset;
            }
         }
      }

      /// <summary>
      /// Same ring and spiral layout as DrawNebula, but clipped at the screen edges instead of
      /// wrapped. Each band also gets its own shade glyph.
      /// </summary>
      public static void DrawWormHole(int x, int y, int radius, int gapSize, float masterAngleOffset)
      {
         if (masterAngleOffset <= 0)
         {
            masterAngleOffset = 0.1f;
         }

         int coreRadius = radius / 3;
         int midRadius = coreRadius * 2;
         short colour;
         char character;
         float masterAngle = 0;

         for (int outerRadius = 1; outerRadius <= radius; outerRadius += gapSize)
         {
            int angle = (int)masterAngle;

            if (outerRadius < coreRadius)
            {
               character = '░';
               colour = 1;
            }
            else if (outerRadius < midRadius)
            {
               character = '▒';
               colour = 4;
            }
            else
            {
               character = '▓';
               colour = 5;
            }

            // The outermost ring or two switch to '≡' while keeping the band colour. Example:
            // radius 20 with gap 2 gives core bound 6 and middle bound 12, so rings 1–5 are '░',
            // 7–11 are '▒', 13–17 are '▓', and ring 19 is '≡'.
            if (outerRadius >= radius - 1)
            {
               character = '≡';
            }

            for (int degrees = angle; degrees < (360 + angle); degrees += (radius + 1 - outerRadius))
            {
               int row = (int)(Math.Sin(degrees * 0.017453292519943295) * outerRadius);
               int col = (int)((-Math.Cos(degrees * 0.017453292519943295) * outerRadius) * 0.5);

               DrawCharacter(colour, character, x + row, y + col);
               masterAngle += masterAngleOffset;
            }
         }
      }

      /// <summary>
      /// Paints a full-screen text picture from the top-left corner, one string per row, in colour
      /// 15 on colour 0, skipping '₧' cells. A null scene draws nothing.
      /// </summary>
      public static void DrawScene(string[] scene)
      {
         if (scene != null)
         {
            int rowIndex = 0;

            foreach (string line in scene)
            {
               char[] charArray = line.ToCharArray();

               for (int i = 0; i < charArray.Length; i++)
               {
                  if (i < screenWidth && charArray[i] != '₧')
                  {
                     DrawCharacter(15, 0, charArray[i], i, rowIndex);
                  }
               }

               rowIndex++;
            }
         }
      }

      /// <summary>
      /// Draws a wall or pipe junction whose glyph joins toward each neighbour flagged in n, e, s
      /// and w. In effect, every tile outside 196–203 takes the double-line branch, and tiles
      /// 196–203 use single lines.
      /// </summary>
      public static void DrawConnector(byte tile, int x, int y, bool lit, bool n, bool e, bool s, bool w)
      {
         if (((tile >= 192) && (tile <= 195)) || !((tile >= 196) && (tile <= 203)))
         {
            // The four-, three- and two-way corner combinations are matched exactly. Anything else
            // falls through to a straight piece. For example, only e set, or no flags at all,
            // gives '═' because neither n nor s is set, and n with s alone gives '║'.
            char character = '╬';

            if (n && e && s && w)
            {
               character = '╬';
            }
            else if (!n && e && s && w)
            {
               character = '╦';
            }
            else if (n && !e && s && w)
            {
               character = '╣';
            }
            else if (n && e && !s && w)
            {
               character = '╩';
            }
            else if (n && e && s && !w)
            {
               character = '╠';
            }
            else if (!n && !e && s && w)
            {
               character = '╗';
            }
            else if (!n && e && s && !w)
            {
               character = '╔';
            }
            else if (n && !e && !s && w)
            {
               character = '╝';
            }
            else if (n && e && !s && !w)
            {
               character = '╚';
            }
            else if (!n && !s)
            {
               character = '═';
            }
            else if (!e && !w)
            {
               character = '║';
            }

            // Double lines use front colour 8 when lit and 0 when dark, over the lit or dark
            // ground colour.
            DrawCharacter(lit ? (short)8 : (short)0, lit ? GameState.litGroundColour : GameState.darkGroundColour, character, x, y);
         }
         else
         {
            char character = '┼';

            if (n && e && s && w)
            {
               character = '┼';
            }
            else if (!n && e && s && w)
            {
               character = '┬';
            }
            else if (n && !e && s && w)
            {
               character = '┤';
            }
            else if (n && e && !s && w)
            {
               character = '┴';
            }
            else if (n && e && s && !w)
            {
               character = '├';
            }
            else if (!n && !e && s && w)
            {
               character = '┐';
            }
            else if (!n && e && s && !w)
            {
               character = '┌';
            }
            else if (n && !e && !s && w)
            {
               character = '┘';
            }
            else if (n && e && !s && !w)
            {
               character = '└';
            }
            else if (!n && !s)
            {
               character = '─';
            }
            else if (!e && !w)
            {
               character = '│';
            }

            // Single lines always use front colour 1, and only the background follows the
            // lighting.
            DrawCharacter(1, lit ? GameState.litGroundColour : GameState.darkGroundColour, character, x, y);
         }
      }

      /// <summary>
      /// Maps a map tile code to one glyph with its colours. Most tiles sit on GameState's lit or
      /// dark ground colour and often brighten their glyph when lit. Codes with no case draw
      /// nothing, so the cell keeps its previous content.
      /// </summary>
      public static void DrawTile(byte tile, int x, int y, bool lit)
      {
         switch (tile)
         {
            case 1:
               DrawCharacter(11, lit ? GameState.litGroundColour : GameState.darkGroundColour, '≈', x, y);
               break;
            case 2:
               DrawCharacter(lit ? (short)15 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'α', x, y);
               break;
            case 3:
               DrawCharacter(13, lit ? GameState.litGroundColour : GameState.darkGroundColour, '■', x, y);
               break;
            case 4:
               DrawCharacter(2, lit ? GameState.litGroundColour : GameState.darkGroundColour, '#', x, y);
               break;
            case 5:
               DrawCharacter(15, lit ? GameState.litGroundColour : GameState.darkGroundColour, '#', x, y);
               break;
            case 6:
               DrawCharacter(0, lit ? GameState.litGroundColour : GameState.darkGroundColour, '≡', x, y);
               break;
            case 7:
               DrawCharacter(lit ? (short)4 : (short)12, lit ? GameState.litGroundColour : GameState.darkGroundColour, '■', x, y);
               break;
            case 8:
               DrawCharacter(lit ? (short)4 : (short)10, lit ? GameState.litGroundColour : GameState.darkGroundColour, '•', x, y);
               break;
            case 9:
               DrawCharacter(lit ? (short)11 : (short)1, lit ? GameState.litGroundColour : GameState.darkGroundColour, '■', x, y);
               break;
            case 10:
               DrawCharacter(6, lit ? GameState.litGroundColour : GameState.darkGroundColour, '•', x, y);
               break;
            case 11:
               DrawCharacter(lit ? (short)13 : (short)5, lit ? GameState.litGroundColour : GameState.darkGroundColour, '░', x, y);
               break;
            case 12:
               DrawCharacter(15, lit ? GameState.litGroundColour : GameState.darkGroundColour, '♦', x, y);
               break;
            case 13:
               DrawCharacter(lit ? (short)2 : (short)6, lit ? GameState.litGroundColour : GameState.darkGroundColour, '#', x, y);
               break;
            case 14:
               DrawCharacter(lit ? (short)8 : (short)0, lit ? GameState.litGroundColour : GameState.darkGroundColour, '•', x, y);
               break;
            case 16:
               // This case and the other random.Next cases pick a new colour on every call, so the
               // tile changes from frame to frame.
               DrawCharacter(random.Next(2) == 0 ? (short)15 : (short)11, 0, '█', x, y);
               break;
            case 17:
               // One call in three skips drawing this tile entirely, leaving whatever was in the
               // cell before.
               if (random.Next(3) == 0)
               {
                  break;
               }
               DrawCharacter(10, 5, '░', x, y);
               break;
            case 32:
               DrawCharacter(lit ? (short)7 : (short)8, 11, '◘', x, y);
               break;
            case 33:
               DrawCharacter(lit ? (short)15 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, '■', x, y);
               break;
            case 34:
               DrawCharacter(13, lit ? GameState.litGroundColour : GameState.darkGroundColour, '#', x, y);
               break;
            case 35:
               DrawCharacter(random.Next(2) == 0 ? (short)10 : (short)2, lit ? GameState.litGroundColour : GameState.darkGroundColour, '▲', x, y);
               break;
            case 36:
               DrawCharacter(15, lit ? GameState.litGroundColour : GameState.darkGroundColour, '▬', x, y);
               break;
            case 37:
               DrawCharacter(0, lit ? GameState.litGroundColour : GameState.darkGroundColour, '■', x, y);
               break;
            case 38:
               DrawCharacter(lit ? (short)4 : (short)12, lit ? GameState.litGroundColour : GameState.darkGroundColour, '▬', x, y);
               break;
            case 39:
               DrawCharacter(lit ? (short)4 : (short)10, lit ? GameState.litGroundColour : GameState.darkGroundColour, '▬', x, y);
               break;
            case 40:
               DrawCharacter(lit ? (short)11 : (short)1, lit ? GameState.litGroundColour : GameState.darkGroundColour, '▬', x, y);
               break;
            case 41:
               DrawCharacter(6, lit ? GameState.litGroundColour : GameState.darkGroundColour, '▬', x, y);
               break;
            case 42:
               DrawCharacter(lit ? (short)7 : (short)8, lit ? (short)12 : (short)5, '◘', x, y);
               break;
            case 43:
               DrawCharacter(15, lit ? GameState.litGroundColour : GameState.darkGroundColour, ':', x, y);
               break;
            case 44:
               DrawCharacter(lit ? (short)2 : (short)6, lit ? GameState.litGroundColour : GameState.darkGroundColour, '■', x, y);
               break;
            case 45:
               DrawCharacter(lit ? (short)8 : (short)0, lit ? GameState.litGroundColour : GameState.darkGroundColour, '▬', x, y);
               break;
            case 46:
               DrawCharacter(lit ? (short)7 : (short)8, 0, '◘', x, y);
               break;
            case 64:
               DrawCharacter(7, 0, '░', x, y);
               break;
            case 65:
               DrawCharacter(8, 0, '▒', x, y);
               break;
            case 94:
               DrawCharacter(lit ? (short)10 : (short)2, lit ? GameState.litGroundColour : GameState.darkGroundColour, '#', x, y);
               break;
            case 95:
               DrawCharacter(lit ? (short)7 : (short)8, lit ? (short)8 : (short)0, '▓', x, y);
               break;
            case 96:
               DrawCharacter(10, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'α', x, y);
               break;
            case 97:
               DrawCharacter(lit ? (short)15 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, '☺', x, y);
               break;
            case 98:
               DrawCharacter(lit ? (short)7 : (short)8, lit ? GameState.litGroundColour : GameState.darkGroundColour, '█', x, y);
               break;
            case 99:
               // For these tiles the glyph itself, not just the colour, depends on lit, and the
               // background is always the dark ground colour.
               DrawCharacter(0, GameState.darkGroundColour, lit ? '░' : '▓', x, y);
               break;
            case 100:
               DrawCharacter(lit ? (short)10 : (short)2, GameState.darkGroundColour, lit ? '░' : '▓', x, y);
               break;
            case 101:
               DrawCharacter(lit ? (short)10 : (short)2, GameState.darkGroundColour, '♣', x, y);
               break;
            case 102:
               DrawCharacter(lit ? (short)15 : (short)8, lit ? (short)9 : (short)1, '▒', x, y);
               break;
            case 103:
            case 121:
               DrawCharacter(lit ? (short)8 : (short)0, lit ? GameState.litGroundColour : GameState.darkGroundColour, '⌂', x, y);
               break;
            case 104:
               // The background alternates between colour 4 and colour 1 following
               // GameState.flash, independent of lighting.
               DrawCharacter(lit ? (short)7 : (short)8, GameState.flash ? (short)4 : (short)1, '◘', x, y);
               break;
            case 105:
               DrawCharacter(0, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'Æ', x, y);
               break;
            case 106:
               DrawCharacter(1, lit ? GameState.litGroundColour : GameState.darkGroundColour, '¶', x, y);
               break;
            case 107:
               DrawCharacter(0, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'Å', x, y);
               break;
            case 108:
               DrawCharacter(0, lit ? GameState.litGroundColour : GameState.darkGroundColour, '∩', x, y);
               break;
            case 109:
               DrawCharacter(11, lit ? (short)8 : (short)0, '♦', x, y);
               break;
            case 110:
               DrawCharacter(11, 1, '≡', x, y);
               break;
            case 111:
               DrawCharacter(0, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'Ω', x, y);
               break;
            case 112:
               DrawCharacter(lit ? (short)0 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, '↑', x, y);
               break;
            case 113:
               DrawCharacter(lit ? (short)0 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, '→', x, y);
               break;
            case 114:
               DrawCharacter(lit ? (short)0 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, '↓', x, y);
               break;
            case 115:
               DrawCharacter(lit ? (short)0 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, '←', x, y);
               break;
            case 116:
            case 117:
               DrawCharacter(lit ? (short)0 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, '↕', x, y);
               break;
            case 118:
            case 119:
               DrawCharacter(lit ? (short)0 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, '↔', x, y);
               break;
            case 120:
               DrawCharacter(lit ? (short)15 : (short)7, lit ? (short)10 : (short)2, '◙', x, y);
               break;
            case 122:
               DrawCharacter(lit ? (short)15 : (short)7, lit ? (short)10 : (short)2, '∩', x, y);
               break;
            case 123:
               DrawCharacter(lit ? (short)15 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'ß', x, y);
               break;
            case 124:
               DrawCharacter(lit ? (short)8 : (short)0, lit ? GameState.litGroundColour : GameState.darkGroundColour, '8', x, y);
               break;
            case 128:
               DrawCharacter(10, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'δ', x, y);
               break;
            case 129:
               DrawCharacter(15, lit ? GameState.litGroundColour : GameState.darkGroundColour, '☼', x, y);
               break;
            case 130:
               DrawCharacter(13, lit ? GameState.litGroundColour : GameState.darkGroundColour, '▄', x, y);
               break;
            case 131:
               DrawCharacter(random.Next(2) == 0 ? (short)10 : (short)2, lit ? GameState.litGroundColour : GameState.darkGroundColour, '♠', x, y);
               break;
            case 132:
               DrawCharacter(lit ? (short)15 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, '▒', x, y);
               break;
            case 133:
               DrawCharacter(lit ? (short)1 : (short)5, lit ? GameState.litGroundColour : GameState.darkGroundColour, '≡', x, y);
               break;
            case 134:
               DrawCharacter(lit ? (short)7 : (short)8, lit ? (short)7 : (short)8, '█', x, y);
               break;
            case 135:
               DrawCharacter(10, lit ? GameState.litGroundColour : GameState.darkGroundColour, '*', x, y);
               break;
            case 136:
               DrawCharacter(11, lit ? GameState.litGroundColour : GameState.darkGroundColour, '■', x, y);
               break;
            case 137:
               DrawCharacter(6, lit ? GameState.litGroundColour : GameState.darkGroundColour, '*', x, y);
               break;
            case 138:
               DrawCharacter(lit ? (short)13 : (short)5, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'σ', x, y);
               break;
            case 139:
               // Uses the front-colour-only overload, so the ground colour becomes the glyph
               // colour and the cell's background is left unchanged.
               DrawCharacter(lit ? GameState.litGroundColour : GameState.darkGroundColour, '#', x, y);
               break;
            case 140:
               DrawCharacter(random.Next(2) == 0 ? (short)10 : (short)6, 5, '░', x, y);
               break;
            case 141:
               DrawCharacter(0, lit ? GameState.litGroundColour : GameState.darkGroundColour, '▄', x, y);
               break;
            case 142:
               DrawCharacter(lit ? (short)7 : (short)8, random.Next(2) == 0 ? (short)1 : (short)11, '◘', x, y);
               break;
            case 143:
               // Front colour only, with the existing background kept.
               DrawCharacter(15, '#', x, y);
               break;
            case 144:
               DrawCharacter(lit ? (short)8 : (short)0, 8, '░', x, y);
               break;
            case 204:
               DrawCharacter(lit ? (short)10 : (short)2, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'ç', x, y);
               break;
            case 205:
               DrawCharacter(lit ? (short)4 : (short)12, lit ? GameState.litGroundColour : GameState.darkGroundColour, '▲', x, y);
               break;
            case 240:
               DrawCharacter(lit ? (short)13 : (short)5, lit ? GameState.litGroundColour : GameState.darkGroundColour, '☼', x, y);
               break;
            case 241:
               DrawCharacter(lit ? (short)9 : (short)1, lit ? GameState.litGroundColour : GameState.darkGroundColour, '»', x, y);
               break;
            case 243:
               DrawCharacter(lit ? (short)6 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, '♀', x, y);
               break;
            case 244:
               DrawCharacter(0, lit ? GameState.litGroundColour : GameState.darkGroundColour, '♦', x, y);
               break;
            case 245:
               DrawCharacter(lit ? (short)8 : (short)0, lit ? (short)15 : (short)7, '≡', x, y);
               break;
            case 246:
               DrawCharacter(lit ? (short)15 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'S', x, y);
               break;
            case 247:
               DrawCharacter(lit ? (short)5 : (short)1, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'ö', x, y);
               break;
            case 248:
               DrawCharacter(4, lit ? (short)7 : (short)8, '@', x, y);
               break;
            case 249:
               DrawCharacter(lit ? (short)15 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'æ', x, y);
               break;
            case 250:
               DrawCharacter(0, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'τ', x, y);
               break;
            case 251:
               DrawCharacter(6, lit ? GameState.litGroundColour : GameState.darkGroundColour, 'ä', x, y);
               break;
            case 252:
               DrawCharacter(lit ? (short)15 : (short)7, lit ? GameState.litGroundColour : GameState.darkGroundColour, '≈', x, y);
               break;
         }
      }

      /// <summary>
      /// Draws the central body of a system at the given screen position according to its type. Any
      /// unmatched type draws the same sun as SYS_RED_SUN. All sun and black-hole radii used here
      /// stay within the scratch buffer's 31 limit.
      /// </summary>
      public static void DrawCentre(byte type, int centrePosX, int centrePosY)
      {
         switch (type)
         {
            case Constant.SYS_RED_SUN:
            default:
               DrawSun(12, 4, centrePosX, centrePosY, 21);
               break;

            case Constant.SYS_YELLOW_SUN:
               DrawSun(14, 6, centrePosX, centrePosY, 11);
               break;

            case Constant.SYS_BLUE_SUN:
               DrawSun(11, 1, centrePosX, centrePosY, 19);
               break;

            case Constant.SYS_WHITE_SUN:
               DrawSun(15, 7, centrePosX, centrePosY, 11);
               break;

            case Constant.SYS_BROWN_SUN:
               DrawSun(6, 4, centrePosX, centrePosY, 7);
               break;

            case Constant.SYS_BINARY:
               // Two equal suns placed diagonally, 9 columns and 4 rows either side of the centre.
               DrawSun(14, 6, centrePosX - 9, centrePosY - 4, 9);
               DrawSun(14, 6, centrePosX + 9, centrePosY + 4, 9);
               break;

            case Constant.SYS_NEUTRON:
               DrawSun(15, 11, centrePosX, centrePosY, 3);
               break;

            case Constant.SYS_NEBULA:
               // The spiral step is derived from the system index: 0.1 to 0.9 for remainders 1–9.
               // A remainder of 0, or a negative one, gives a non-positive value, which DrawNebula
               // and DrawWormHole replace with 0.1.
               DrawNebula(centrePosX, centrePosY, 150, 2, 0.1f * (GameState.inSystem % 10));
               break;

            case Constant.SYS_BLACK_HOLE:
               DrawFilledCircle(0, centrePosX, centrePosY, 19);
               break;

            case Constant.SYS_WORM_HOLE:
               DrawWormHole(centrePosX, centrePosY, 20, 2, 0.1f * (GameState.inSystem % 10));
               break;
         }
      }

      /// <summary>
      /// Draws a 6x4 text sprite in colour 15 with its top-left at (x, y). Frames come in groups of
      /// four poses for each figure (0–3, 4–7, 8–11, 12–15), and 24 and 25 are a shaded block
      /// pattern. Any other value draws frame 0. Rows shorter than six characters leave the sixth
      /// cell as it was.
      /// </summary>
      public static void DrawCharacterFrame(byte frame, int x, int y)
      {
         switch (frame)
         {
            case 0:
            default:
               DrawText(" ▲__▲ ", x, y);
               DrawText("( °ω°)", x, y + 1);
               DrawText(" |U U|", x, y + 2);
               DrawText("  \\∩_∩", x, y + 3);
               break;

            case 1:
               DrawText(" ▲__▲ ", x, y);
               DrawText("(°ω° )", x, y + 1);
               DrawText("|U U| ", x, y + 2);
               DrawText("∩_∩/  ", x, y + 3);
               break;

            case 3:
               DrawText(" ▲__▲ ", x, y);
               DrawText("(°ω° )", x, y + 1);
               DrawText(" |U U|", x, y + 2);
               DrawText("  \\∩_∩", x, y + 3);
               break;

            case 2:
               DrawText(" ▲__▲ ", x, y);
               DrawText("( °ω°)", x, y + 1);
               DrawText("|U U| ", x, y + 2);
               DrawText("∩_∩/  ", x, y + 3);
               break;

            case 4:
               DrawText(" |__| ", x, y);
               DrawText("{ 0_0}", x, y + 1);
               DrawText(" |▄ ▄|", x, y + 2);
               DrawText(" \\▄_▄|", x, y + 3);
               break;

            case 6:
               DrawText(" |__| ", x, y);
               DrawText("{ 0_0}", x, y + 1);
               DrawText("|▄ ▄|", x, y + 2);
               DrawText("|▄_▄/", x, y + 3);
               break;

            case 7:
               DrawText(" |__| ", x, y);
               DrawText("{0_0 }", x, y + 1);
               DrawText(" |▄ ▄|", x, y + 2);
               DrawText(" \\▄_▄|", x, y + 3);
               break;

            case 5:
               DrawText(" |__| ", x, y);
               DrawText("{0_0 }", x, y + 1);
               DrawText("|▄ ▄|", x, y + 2);
               DrawText("|▄_▄/", x, y + 3);
               break;

            case 8:
               DrawText(" ╦__╦ ", x, y);
               DrawText("[ ■■■]", x, y + 1);
               DrawText("║ ¥ ¥║", x, y + 2);
               DrawText("╚═¥═¥╝", x, y + 3);
               break;

            case 9:
               DrawText(" ╦__╦ ", x, y);
               DrawText("[■■■ ]", x, y + 1);
               DrawText("║¥ ¥ ║", x, y + 2);
               DrawText("╚¥═¥═╝", x, y + 3);
               break;

            case 11:
               DrawText(" ╦__╦ ", x, y);
               DrawText("[■■■ ]", x, y + 1);
               DrawText("║ ¥ ¥║", x, y + 2);
               DrawText("╚═¥═¥╝", x, y + 3);
               break;

            case 10:
               DrawText(" ╦__╦ ", x, y);
               DrawText("[ ■■■]", x, y + 1);
               DrawText("║¥ ¥ ║", x, y + 2);
               DrawText("╚¥═¥═╝", x, y + 3);
               break;

            case 12:
               DrawText(" ♀__♀ ", x, y);
               DrawText("/ ○_○\\", x, y + 1);
               DrawText("| U U|", x, y + 2);
               DrawText("\\_∩_∩/", x, y + 3);
               break;

            case 13:
               DrawText(" ♀__♀ ", x, y);
               DrawText("/○_○ \\", x, y + 1);
               DrawText("|U U |", x, y + 2);
               DrawText("\\∩_∩_/", x, y + 3);
               break;

            case 15:
               DrawText(" ♀__♀ ", x, y);
               DrawText("/○_○ \\", x, y + 1);
               DrawText("| U U|", x, y + 2);
               DrawText("\\_∩_∩/", x, y + 3);
               break;

            case 14:
               DrawText(" ♀__♀ ", x, y);
               DrawText("/ ○_○\\", x, y + 1);
               DrawText("|U U |", x, y + 2);
               DrawText("\\∩_∩_/", x, y + 3);
               break;

            case 24:
               DrawText("░▒▓▓░▓", x, y);
               DrawText("▓▓░▒▓▓", x, y + 1);
               DrawText("░▒▓▓▓░", x, y + 2);
               DrawText("▓▓▒░▓▒", x, y + 3);
               break;

            case 25:
               DrawText("▓░▓▒▓░", x, y);
               DrawText("▒▓▓░▒▓", x, y + 1);
               DrawText("▓░▓▒▓▒", x, y + 2);
               DrawText("▒▓▓▓░▓", x, y + 3);
               break;

         }
      }

      /// <summary>
      /// Maps four directions, 0 to 3, to up, right, down and left triangles. Any other value gives
      /// up.
      /// </summary>
      public static char GetArrow4(byte direction)
      {
         switch (direction)
         {
            case 0:
               return '▲';

            case 1:
               return '►';

            case 2:
               return '▼';

            case 3:
               return '◄';

            default:
               return '▲';
         }
      }

      /// <summary>
      /// Maps twelve directions, laid out like a clock face, onto four arrows. 11, 0 and 1 give up;
      /// 2–4 right; 5–7 down; 8–10 left; values above 11 also give up. Example: 3 gives '►'.
      /// </summary>
      public static char GetArrow12(byte direction)
      {
         switch (direction)
         {
            case 0:
            case 1:
            case 11:
               return '▲';

            case 8:
            case 9:
            case 10:
               return '◄';

            case 5:
            case 6:
            case 7:
               return '▼';

            case 2:
            case 3:
            case 4:
               return '►';

            default:
               return '▲';
         }
      }

      /// <summary>
      /// Draws a colour-index bitmap at two pixels per console cell. The first index is x, and
      /// pairs along the second index form one cell, with col as the top half and col+1 as the
      /// bottom half. A 4x6 image at (10,5) covers columns 10..13 and rows 5..7. The second
      /// dimension must be even, otherwise the last col+1 lookup falls outside the array and
      /// throws.
      /// </summary>
      public static void DrawImage(short[,] image, int x, int y)
      {
         // check if image is initialised
         if (image != null)
         {
            // row count is the width of the image 
            int width = image.GetLength(0);

            // col count is the height of the image
            int height = image.GetLength(1);

            for (int row = 0; row < width; row++)
            {
               for (int col = 0; col < height; col += 2)
               {
                  // Halving the vertical index maps each pixel pair to one screen row.
                  int drawCol = col / 2;

                  if (x + row >= 0 && x + row < screenWidth && y + drawCol >= 0 && y + drawCol < screenHeight)
                  {
                     // When both halves match, a full block in that colour is written; otherwise
                     // '▀' carries the top pixel in the front colour over the bottom pixel in the
                     // background colour.
                     if (image[row, col] == image[row, col + 1])
                     {
                        screen[x + row, y + drawCol].Character = '█';
                        screen[x + row, y + drawCol].FrontColour = image[row, col];
                        screen[x + row, y + drawCol].BackColour = image[row, col + 1];
                     }
                     else
                     {
                        screen[x + row, y + drawCol].Character = '▀';
                        screen[x + row, y + drawCol].FrontColour = image[row, col];
                        screen[x + row, y + drawCol].BackColour = image[row, col + 1];
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Shows the 16 colour indices, one per row from y 10 to 25. Each row has a '◘' in that
      /// colour on background 0 at x 1, another on background 15 at x 2, and a name-and-number
      /// label starting at x 4.
      /// </summary>
      public static void DrawColourTest()
      {
         DrawCharacter(0, 0, '◘', 1, 10);
         DrawCharacter(0, 15, '◘', 2, 10);
         short value = 0;
         DrawText("Black " + value, 4, 10);
         DrawCharacter(1, 0, '◘', 1, 11);
         DrawCharacter(1, 15, '◘', 2, 11);
         value = 1;
         DrawText("Blue " + value, 4, 11);
         DrawCharacter(2, 0, '◘', 1, 12);
         DrawCharacter(2, 15, '◘', 2, 12);
         value = 2;
         DrawText("Green " + value, 4, 12);
         DrawCharacter(3, 0, '◘', 1, 13);
         DrawCharacter(3, 15, '◘', 2, 13);
         value = 3;
         DrawText("Turquoise " + value, 4, 13);
         DrawCharacter(4, 0, '◘', 1, 14);
         DrawCharacter(4, 15, '◘', 2, 14);
         value = 4;
         DrawText("Red " + value, 4, 14);
         DrawCharacter(5, 0, '◘', 1, 15);
         DrawCharacter(5, 15, '◘', 2, 15);
         value = 5;
         DrawText("Purple " + value, 4, 15);
         DrawCharacter(6, 0, '◘', 1, 16);
         DrawCharacter(6, 15, '◘', 2, 16);
         value = 6;
         DrawText("Gold " + value, 4, 16);
         DrawCharacter(7, 0, '◘', 1, 17);
         DrawCharacter(7, 15, '◘', 2, 17);
         value = 7;
         DrawText("Light grey " + value, 4, 17);
         DrawCharacter(8, 0, '◘', 1, 18);
         DrawCharacter(8, 15, '◘', 2, 18);
         value = 8;
         DrawText("Dark grey " + value, 4, 18);
         DrawCharacter(9, 0, '◘', 1, 19);
         DrawCharacter(9, 15, '◘', 2, 19);
         value = 9;
         DrawText("Cyan " + value, 4, 19);
         DrawCharacter(10, 0, '◘', 1, 20);
         DrawCharacter(10, 15, '◘', 2, 20);
         value = 10;
         DrawText("Mint " + value, 4, 20);
         DrawCharacter(11, 0, '◘', 1, 21);
         DrawCharacter(11, 15, '◘', 2, 21);
         value = 11;
         DrawText("Teal " + value, 4, 21);
         DrawCharacter(12, 0, '◘', 1, 22);
         DrawCharacter(12, 15, '◘', 2, 22);
         value = 12;
         DrawText("Pink " + value, 4, 22);
         DrawCharacter(13, 0, '◘', 1, 23);
         DrawCharacter(13, 15, '◘', 2, 23);
         value = 13;
         DrawText("Magenta " + value, 4, 23);
         DrawCharacter(14, 0, '◘', 1, 24);
         DrawCharacter(14, 15, '◘', 2, 24);
         value = 14;
         DrawText("Beige " + value, 4, 24);
         DrawCharacter(15, 0, '◘', 1, 25);
         DrawCharacter(15, 15, '◘', 2, 25);
         value = 15;
         DrawText("White " + value, 4, 25);
      }
   }
}
