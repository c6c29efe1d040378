/*
 * Builds background tasks that generate a cosmos and save it, and writes the save file itself. The
 * static constructor only creates the tasks and nothing here starts them. GetNewSaveThread returns
 * a new unstarted task on each call, because a Task can be started only once. The saving cooldown
 * is set when that task is handed out and again when the write finishes.
 */
using System;
using System.IO;
using System.Threading.Tasks;


namespace Startron
{
    internal class WriteUtil
    {
		public static Task generationThread;
		public static Task saveThread;
		static WriteUtil()
		{
			generationThread = new Task(() => {
				CosmosGenerator.Generate();
			});
			saveThread = new Task(() => {
				WriteUtil.SaveCosmos(GameState.systems, GameState.cosmosName);
			});
		}
		public static Task GetNewSaveThread()
		{
			GameState.savingTick = ProgramUtil.isWindows ? Constant.WINDOWS_SAVING_COOLDOWN_TICK : Constant.LINUX_SAVING_COOLDOWN_TICK;
			return new Task(() => {
				WriteUtil.SaveCosmos(GameState.systems, GameState.cosmosName);
			});
		}

		/// <summary>
		/// Overwrites name plus the cosmos extension with one key:value line per setting, followed
		/// by the serialised text of every non-null system.
		/// </summary>
		private static void SaveCosmos(System[] systems, string name)
		{
			// Cleared before writing and not set again in this method.
			GameState.cosmosExists = false;
			using (StreamWriter sw = new StreamWriter(name + Constant.FILE_EXTENSION_COSMOS))
			{
				sw.WriteLine("version:" + Constant.VERSION);
				// A pending language that differs from the current one is saved, and is also
				// applied during the save.
				if(GameState.newLanguage != null && !GameState.newLanguage.Equals(GameState.language))
				{
					sw.WriteLine("language:" + GameState.newLanguage);
					InitialisationUtil.SwitchLanguage(GameState.newLanguage);
				}else
					sw.WriteLine("language:" + GameState.language);

				sw.WriteLine("location:" + GameState.location.ToString());
				sw.WriteLine("perspective:" + GameState.perspective.ToString());
				// Booleans such as flipSide are stored as 1 or 0.
				sw.WriteLine("flipSide:" + (GameState.flipSide ? 1 : 0).ToString());
				sw.WriteLine("cosmosX:" + GameState.cosmosPosX.ToString());
				sw.WriteLine("cosmosY:" + GameState.cosmosPosY.ToString());
				sw.WriteLine("systemX:" + GameState.systemPosX.ToString());
				sw.WriteLine("systemY:" + GameState.systemPosY.ToString());
				sw.WriteLine("bodyX:" + GameState.bodyPosX.ToString());
				sw.WriteLine("bodyY:" + GameState.bodyPosY.ToString());
				sw.WriteLine("inSystem:" + GameState.inSystem.ToString());
				sw.WriteLine("inEntity:" + GameState.inEntity.ToString());
				sw.WriteLine("chits:" + GameState.chits.ToString());
				sw.WriteLine("rockBlasterHighScore:" + GameState.rockBlasterHighScore.ToString());
				sw.WriteLine("cosmosClock:" + GameState.cosmosClock.ToString());
				sw.WriteLine("storyPoint:" + GameState.storyPoint.ToString());
				sw.WriteLine("engineColour:" + GameState.engineColour.ToString());
				// Writes one line per transmission, then exactly CAPTAINS_LOG_LINE_COUNT
				// captainsLog lines.
				foreach(Transmission transmission in GameState.transmissions)
					sw.WriteLine("transmission:" + transmission.ToString());
				for(int i = 0; i < Constant.CAPTAINS_LOG_LINE_COUNT; i++)
					sw.WriteLine("captainsLog:" + GameState.captainsLog[i]);
				// Each array section fills one line with semicolon-terminated entries; for
				// example, inventory pairs (3,1) and (0,0) write inventory:3,1;0,0;.
				sw.Write("inventory:");
				for(int i = 0; i < Constant.INVENTORY_SIZE; i++)
					sw.Write(GameState.inventory[i, 0].ToString() + "," + GameState.inventory[i, 1].ToString() + ";");
				// Ends the line with a literal \n rather than WriteLine's platform newline.
				sw.Write("\n");
				sw.Write("crew:");
				for(int i = 0; i < Constant.CREW_SIZE; i++)
					sw.Write(GameState.crew[i, 0].ToString() + "," + GameState.crew[i, 1].ToString() + ";");
				sw.Write("\n");
				sw.Write("addons:");
				for(int i = 0; i < Constant.ADDONS_SIZE; i++)
					sw.Write(GameState.addons[i].ToString() + ";");
				sw.Write("\n");
				sw.Write("damages:");
				for(int i = 0; i < Constant.DAMAGES_SIZE; i++)
					sw.Write(GameState.damages[i].ToString() + ";");
				sw.Write("\n");
				sw.Write("collectibles:");
				for(int i = 0; i < Constant.COLLECTIBLES_SIZE; i++)
					sw.Write(GameState.collectibles[i].ToString() + ";");
				sw.Write("\n");

				foreach(System system in systems)
				{
					if(system != null)
					{
						// Written with Write, so any line breaks come from Serialise's own output.
						sw.Write(system.Serialise());
					}
				}

			}
			// Restarting the cooldown here measures it from when the file is complete.
			GameState.savingTick = ProgramUtil.isWindows ? Constant.WINDOWS_SAVING_COOLDOWN_TICK : Constant.LINUX_SAVING_COOLDOWN_TICK;
		}
    }
}
