/*
 * Runs the main menu. It starts cosmos generation in the background, loads a saved cosmos to play,
 * and toggles developer, item, unlimited-build and language modes. It also drives a small pixel
 * editor in developer mode and handles exit. Generation and saving run as Tasks held in WriteUtil.
 * A timer swaps each finished task for a fresh unstarted one so it can run again, and rechecks the
 * save file once neither task has started. Separate timers scroll the star background and expire
 * on-screen messages.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Startron
{
	class MenuProcessing
	{
		private static long lastStarTime = 0;
		private static long lastGenerationTime = 0;
		private static long lastMessageUpdate = 0;

		/// <summary>
		/// Checks for a saved cosmos once, before the first Process call, so cosmosExists is set
		/// when the menu first draws.
		/// </summary>
		static MenuProcessing()
		{
			ReadUtil.CheckForCosmos(GameState.cosmosName);
		}

		public static void Process(Input input)
		{
			if (!GameState.keyLock)
			{
				// While savingTick is above zero only playing is offered; generation waits until
				// the save countdown ends.
				if (GameState.savingTick == 0)
				{
					if (GameState.cosmosExists)
					{
						if (input.gKey)
						{
							GameState.cosmosExists = false;
							// Task.Start only works on a task still in Created state; the
							// generation timer below replaces a completed task with a new one.
							WriteUtil.generationThread.Start();
						}
						else if (input.pKey)
						{
							GameState.selectingLanguage = false;
						
							// If loading fails, the mode stays on the menu and a missing-file
							// warning is shown instead.
							if (ReadUtil.LoadCosmos(GameState.cosmosName))
							{
								GameState.mode = Constant.MODE_GAME;
							}
							else
							{
								GameUtil.SetWarning(GameState.text.GetText("missingFile"));
							}
						}
					}
					else if (input.gKey && WriteUtil.generationThread.Status == TaskStatus.Created)
					{
						GameState.cosmosExists = false;
						WriteUtil.generationThread.Start();
					}
				}
				else if (GameState.cosmosExists && input.pKey)
				{
					GameState.selectingLanguage = false;
						
					if (ReadUtil.LoadCosmos(GameState.cosmosName))
					{
						GameState.mode = Constant.MODE_GAME;
					}
					else
					{
						GameUtil.SetWarning(GameState.text.GetText("missingFile"));
					}
				}

				if (input.dKey)
				{
					GameState.devMode = !GameState.devMode;
					GameUtil.SetMessage("Developer mode " + (GameState.devMode ? "on" : "off"));
				}

				if (input.iKey)
				{
					GameState.itemMode = !GameState.itemMode;
					GameUtil.SetMessage("Item mode " + (GameState.itemMode ? "on" : "off"));
				}

				// Developer Controls
				if (GameState.devMode)
				{
					// The drawing cursor is clamped to the DRAW_SIZE_X by DRAW_SIZE_Y canvas.
					if (input.upKey)
					{
						if (GameState.cursorY > 0)
						{
							GameState.cursorY--;
						}
					}
					else if (input.downKey)
					{
						if (GameState.cursorY < Constant.DRAW_SIZE_Y-1)
						{
							GameState.cursorY++;
						}
					}
					else if (input.leftKey)
					{
						if (GameState.cursorX > 0)
						{
							GameState.cursorX--;
						}
					}
					else if (input.rightKey)
					{
						if (GameState.cursorX < Constant.DRAW_SIZE_X-1)
						{
							GameState.cursorX++;
						}
					}
					else if (input.minusKey)
					{
						if (GameState.drawColour > 0)
						{
							GameState.drawColour--;
						}
					}
					else if (input.plusKey)
					{
						// Drawing colours are limited to the range 0 to 15.
						if (GameState.drawColour < 15)
						{
							GameState.drawColour++;
						}
					}
					else if (input.enterKey || input.spaceKey)
					{
						GameState.picture[GameState.cursorX, GameState.cursorY] = GameState.drawColour;
					}
					else if (input.oKey)
					{
						// Each row holds one y value with every x colour followed by a comma, e.g.
						// colours 1, 0 and 15 give "1,0,15,".
						string[] rows = new string[Constant.DRAW_SIZE_Y];
						for (int i = 0; i < Constant.DRAW_SIZE_Y; i++)
						{
							string b = "";

							for (int j = 0; j < Constant.DRAW_SIZE_X; j++)
							{
								b = b + GameState.picture[j, i].ToString() + ",";
							}
							rows[i] = b;
						}
						// The file path is relative, so it is written to the current working
						// directory.
						File.WriteAllLines("picture" + Constant.FILE_EXTENSION_IMAGE, rows);
					}
					else if (input.fKey)
					{
						for (int i = 0; i < Constant.DRAW_SIZE_X; i++)
						{
							for (int j = 0; j < Constant.DRAW_SIZE_Y; j++)
							{
								GameState.picture[i, j] = GameState.drawColour;
							}
						}
					}
				}
				if (input.uKey)
				{
					GameState.buildUnlimited = !GameState.buildUnlimited;
					GameUtil.SetMessage("Unlimited build mode " + (GameState.buildUnlimited ? "on" : "off"));
				}
				else if (input.lKey)
				{
					GameState.selectingLanguage = !GameState.selectingLanguage;
				}

				// Language selection
				if (GameState.selectingLanguage)
				{
					// The language list wraps at both ends and switches immediately. In developer
					// mode the same arrow press also moves the drawing cursor, since both blocks
					// read the arrow keys.
					if (input.upKey)
					{
						if (GameState.languageSelector > 0)
						{
							GameState.languageSelector--;
						}
						else
						{
							GameState.languageSelector = (byte)(Constant.LANGUAGES.Length - 1);
						}

						InitialisationUtil.SwitchLanguage(Constant.LANGUAGES[GameState.languageSelector]);
						GameState.newLanguage = GameState.language;
					}
					else if (input.downKey)
					{
						if (GameState.languageSelector < Constant.LANGUAGES.Length - 1)
						{
							GameState.languageSelector++;
						}
						else
						{
							GameState.languageSelector = 0;
						}

						InitialisationUtil.SwitchLanguage(Constant.LANGUAGES[GameState.languageSelector]);
						GameState.newLanguage = GameState.language;
					}
				}

				// Exit program
				if (input.escapeKey || input.qKey)
				{
					// Exit is held back while the save task is still running.
					if (WriteUtil.saveThread.Status != TaskStatus.Running)
					{
						GameState.mode = Constant.MODE_EXIT;
					}
				}
			}

			long millis = ProgramUtil.GetMillis();

			// Star background
			if (millis >= lastStarTime + Constant.MENU_STAR_SPEED)
			{
				GameState.menuStarsX++;
				lastStarTime = millis;
			}

			// Wait for generation
			if (millis >= lastGenerationTime + Constant.GENERATION_TICK)
			{
				// Only one task is replaced per tick because of the else-if; a completed save task
				// is renewed on a later tick.
				if (WriteUtil.generationThread.IsCompleted)
				{
					WriteUtil.generationThread = new Task(() => { CosmosGenerator.Generate(); });
				}
				else if (WriteUtil.saveThread.IsCompleted)
				{
					WriteUtil.saveThread = WriteUtil.GetNewSaveThread();
				}

				// The disk check runs only when neither task has been started, so cosmosExists is
				// not refreshed in the middle of a generation or a save.
				if (WriteUtil.generationThread.Status.Equals(TaskStatus.Created))
				{
					if (WriteUtil.saveThread.Status.Equals(TaskStatus.Created))
					{
						ReadUtil.CheckForCosmos(GameState.cosmosName);
					}
				}

				if (GameState.savingTick > 0)
				{
					GameState.savingTick--;
				}

				lastGenerationTime = millis;
			}

			// Message & Warning ticker
			if (millis >= lastMessageUpdate + Constant.MESSAGE_TICK)
			{
				// Message and warning are cleared together once messageTick reaches 0.
				if (GameState.messageTick > 0)
				{
					GameState.messageTick--;
				}
				else
				{
					GameState.message = null;
					GameState.warning = null;
				}

				lastMessageUpdate = millis;
			}
		}
	}
}
