/*
 * Fills the English (US) text tables in one constructor. database holds the pages of the in-game
 * cosmic database as a 15-by-14 grid of screen lines. text maps string keys to labels, notices and
 * dialogue, and tile maps numeric tile ids to display names. resource maps the ids that can be
 * carried as cargo to their names. There is no logic beyond the fills, so every key and id looked
 * up elsewhere must be spelled or numbered exactly as here, and several values carry deliberate
 * leading or trailing spaces, or <br/> line breaks, because they are joined to other text.
 */
using System;
namespace Startron {
    /// <summary>
    /// Derives from Text, which provides the database, text, tile and resource members filled
    /// below.
    /// </summary>
    class TextEnUs : Text {
        /// <summary>
        /// Runs the four fills top to bottom with no branches; nothing here reads game state, so
        /// the tables come out the same for every instance.
        /// </summary>
        public TextEnUs() {
            // Each inner brace group is one page and each string one screen line. A rectangular C#
            // array demands equal row lengths, so every page has exactly 14 lines and short pages
            // are padded with empty strings; adding a line to one page means removing a blank from
            // it or growing all 15. Page index is the printed number minus one: the contents page
            // is index 0, so '8 - Power requirements' is index 7 and the guide runs from 12 to 14.
            // The Industry page defines the glyphs Æ ¶ Å ∩ ♦ that the Production and Power pages
            // reuse.
            database = new string[,] {
                { "            ▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄▄" ,
                  "            ▌Welcome to the Startron database▐" ,
                  "            ▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀" ,
                  "         We hope you find what you're looking for" ,
                  "                            ▲" ,
                  "Contents:" ,
                  " 2 - Elements                8 - Power requirements" ,
                  " 3 - Compounds               9 - Supply" ,
                  " 4 - Production [1/2]       10 - Automation" ,
                  " 5 - Production [2/2]       11 - Systems" ,
                  " 6 - Industry               12 - Dangers" ,
                  " 7 - Infrastructure         13 - Guide" ,
                  "" ,
                  "        Use ← and → to navigate through the pages" } ,

                { "Elements" ,
                  "" ,
                  "Li [  |12] - Lithrogen   Ss [ 6| 8] - Susnic" ,
                  "Ca [11|12] - Calgygen    Le [ 1|10] - Letin" ,
                  "Po [ 8| 4] - Potanium    Ox [  |16] - Oxorine" ,
                  "Ra [ 2|12] - Ranium      Pl [  |13] - Plasnon" ,
                  "Ch [ 9| 4] - Chronc" ,
                  "Co [ 3|13] - Cobron" ,
                  "Ir [ 4|13] - Ird" ,
                  "Np [ 5| 8] - Nipper" ,
                  "Sb [ 7| 7] - Subalt" ,
                  "Go [10| 3] - Gomium" ,
                  "Ni [16|15] - Nitygen" ,
                  "Si [ 5|15] - Silitz            Symbol [Hardness|Abundance]" } ,
                { "Compounds" ,
                  "" ,
                  "Si²Ir [ 2|  ] - Silird" ,
                  "CaCo² [ 5|  ] - Calron" ,
                  "" , "", "", "", "", "", "", "", "",
                  "                               Symbol [Hardness|Abundance]" } ,
                { "Production                                           [1/2]" ,
                  "" ,
                  "    Ox → ¶ → Oxorine canister" ,
                  "    Pl → ¶ → Planson canister" ,
                  "    Li → ¶ → Lithrogen canister → ∩ → Juice" ,
                  "    Ni → ¶ → Nitygen canister   → ∩ → Fuel" ,
                  "Æ → Ca → Å → Condensed calcygen → ∩ → Fluff" ,
                  "Æ → Po → Å → Potanium lattice   → ∩ → Hard metal" ,
                  "Æ → Ra → Å → Powdered ranium    → ∩ → Enriched ranium" ,
                  "Æ → Ch → Å → Chronc bar         → ∩ → Metal" ,
                  "Æ → Co → Å → Refined cobron     → ∩ → Crayons" ,
                  "Æ → Ir → Å → Ird bar            → ∩ → Metal plating" ,
                  "Æ → Np → Å → Nipper bar         → ∩ → Conductor" ,
                  "Æ → Sb → Å → Subalt bar         → ∩ → Sunlight cup" } ,
                { "Production                                           [2/2]" ,
                  "" ,
                  "Æ → Go → Å → Gomium bar         → ∩ → Valuables" ,
                  "Æ → Si → Å → Silitz pellets     → ∩ → Glass" ,
                  "Æ → Ss → Å → Refined susnic     → ∩ → Poison" ,
                  "Æ → Le → Å → Letin bar          → ∩ → Soft metal" ,
                  "Si Ir  → Å → Silird             → ∩ → Transparent plating" ,
                  "Ca Co  → Å → Calron             → ∩ → Hard plating" ,
                  "" , "", "", "", "", "" } ,
                { "Industry" ,
                  "" ,
                  "Raw minerals can be extracted with mines                 Æ" ,
                  "Raw liquids and gas can be extracted with extractors     ¶" ,
                  "" ,
                  "Raw resources can be processed in refineries             Å" ,
                  "Processed resources can be turned into products in" ,
                  "factories                                                ∩" ,
                  "" ,
                  "Resources and products can be collected in storage yards" ,
                  "All storage yards share the same inventory for an entity ♦" ,
                  "" ,
                  "Beaming resources to your ship empties all storage yards" ,
                  "on the entity                                            ▲" } ,
                { "Infrastructure" ,
                  "" ,
                  "All functional structures need to be connected to occupied" ,
                  "dwellings with road to operate" ,
                  " ⌂   Æ ¶ Å ∩ ♦ ∩ ß 8" ,
                  " ╚═══╩═╩═╩═╩═╩═╩═╩═╝" ,
                  "These buildings will also need to be connected to a" ,
                  "sunlight absorber or explosion chamber with glow conduit" ,
                  "to operate" ,
                  " ≡   Æ ¶ Å ∩ ♦ ∩ ß 8   Ω" ,
                  " └───┴─┴─┴─┴─┴─┴─┴─┴───┘" ,
                  "" ,
                  "Walls, dwellings, gardens, conveyors and controllers do" ,
                  "not require connections to anything" } ,
                { "Power requirements" ,
                  "" ,
                  "Mines require 200p to function                           Æ" ,
                  "Extractors require 300p to function                      ¶" ,
                  "Refineries require 400p to function                      Å" ,
                  "Factories require 200p to function                       ∩" ,
                  "Storage yards require 100p to function                   ♦" ,
                  "Biospheres require 200p to function                      ∩" ,
                  "Hotels require 200p to function                          ß" ,
                  "Laboratories require 600p and a supply of subalt bars to" ,
                  "function                                                 8" ,
                  "", "", ""} ,
                { "Supply" ,
                  "" ,
                  "A sunlight absorber will output 400p to all adjacent" ,
                  "conduit                                                  ≡" ,
                  "An explosion chamber will output 700p to all adjacent" ,
                  "conduit                                                  Ω" ,
                  "",
                  "Power deminishes 100p for each conduit tile it reaches   ┤" ,
                  "" ,
                  "An occupied dwelling will output 3☺ to all adjacent" ,
                  "roads                                                    ⌂" ,
                  "" ,
                  "Workers lose interest by 1☺ for each road tile they" ,
                  "travel along                                             ╣" } ,
                { "Automation" ,
                  "" ,
                  "Resources will always be deposited north of any industry" ,
                  "" ,
                  "Resources can be moved around with conveyor belts  ↑ ↓ ← →" ,
                  "" ,
                  "Chains of resources can be divided evenly with splitter" ,
                  "conveyor belts                                         ↕ ↔" ,
                  "Splitter belts with controllers adjacent to them will" ,
                  "send whatever resource is on the controller one way and" ,
                  "anything else, the other way" ,
                  "" ,
                  "Resources will be lost if they are moved into empty space" ,
                  ""} ,
                { "Systems" ,
                  "" ,
                  "☼ - Red giant                       • - Black hole" ,
                  "    Blue giant" ,
                  "    Yellow sun                      Θ - Worm hole" ,
                  "    White sun" ,
                  "    Brown dwarf" ,
                  "" ,
                  "∞ - Binary suns" ,
                  "" ,
                  "Φ - Neutron" ,
                  "" ,
                  "§ - Nebula" ,
                  "" } ,
                { "Dangers",
                  "" ,
                  "Watch out for pirates! - They might steal your crayons!" ,
                  "" ,
                  "On a serious note, there is the chance that a planet or" ,
                  "moon turns out to be inhabited by Tytopops which will eat" ,
                  "through various types of infrastructure. The only solution" ,
                  "to this problem is to simply wall off your facilities from" ,
                  "their hives if encountered." ,
                  "" ,
                  "Destroying the home of an alien life form, however" ,
                  "different from us, is strongly condemned by all" ,
                  "governing bodies." ,
                  "" } ,
                { "Guide                                                [1/3]" ,
                  "" ,
                  "Your space faring civilization should have provided you" ,
                  "with enough materials and funds to start up a basic" ,
                  "mining colony. You'll want to build this on a mineral you" ,
                  "can sell to a nearby space station." ,
                  "" ,
                  "If you run out of chits you may need to use the mining" ,
                  "laser on your ship to harvest minerals that you can sell" ,
                  "for more funds." ,
                  "" ,
                  "Your mining colony will allow you to more easily extract" ,
                  "a useful mineral that can be sold for a high price." ,
                  ""} ,
                { "Guide                                                [2/3]" ,
                  "" ,
                  "Once you have enough chits you should upgrade your" ,
                  "colony with more infrastructure to support a refinery." ,
                  "This will allow you to sell a processed material for more" ,
                  "chits than the raw resource." ,
                  "" ,
                  "At this point it's up to you whether you'd rather use your" ,
                  "funds and resources to construct a storage yard to make" ,
                  "collection easier or upgrade your colony again to support" ,
                  "a factory where resources can be converted into more" ,
                  "useful products that can aid in additional construction or" ,
                  "sell for higher prices at parts shops." ,
                  ""} ,
                { "Guide                                                [3/3]" ,
                  "" ,
                  "From this point you're free to construct more colonies" ,
                  "in different places with different purposes or embark on" ,
                  "assignments from your homeworld." ,
                  "", "", "", "", "", "", "", "", ""} ,
            } ;
            // Attribution lines, split across numbered keys so each can be drawn on its own line;
            // credits3 is the heading for credits4.
            text.Add("credits1", "Alex Norden");
            text.Add("credits2", "© 2020");
            text.Add("title", "Startron");
            text.Add("newGame", "New game");
            text.Add("regenerate", "Regenerate cosmos");
            text.Add("play", "Play");
            text.Add("language", "Language");
            // Display names of the two language options, keyed by culture-style codes; the en-us
            // entry names this table.
            text.Add("en-gb", "English (UK)");
            text.Add("en-us", "English (US)");
            text.Add("credits3", "Music by");
            text.Add("credits4", "Quiet Orbit & Sam Reyes");
            // squishedHelp1 and squishedHelp2 are two sentences of one notice about a vertically
            // shrunk window, kept as separate keys so each fits its own line.
            text.Add("squishedHelp1", "Your game window has been squished vertically so it fits better ☺");
            text.Add("squishedHelp2", "Optimum resolution is 1280x1024 or greater");
            // missingFile covers both an absent and an unreadable cosmos file with one message.
            text.Add("missingFile", "Missing or corrupt cosmos file");
            text.Add("generating", "Generating cosmos");
            text.Add("saving", "Saving");
            text.Add("invalid", "Invalid entity");
            text.Add("rocks", "Rocks");
            // Four numbered variants of one kind of word; only materialName1 to materialName4
            // exist, so any number used to pick one must stay in that range.
            text.Add("materialName1", "Debris");
            text.Add("materialName2", "Materials");
            text.Add("materialName3", "Junk");
            text.Add("materialName4", "Scrap");
            text.Add("minor", "Minor");
            // Single words with no surrounding spaces; text joined before or after them has to
            // supply its own spacing.
            text.Add("nameStation", "Station");
            text.Add("namePlatform", "Platform");
            text.Add("nameOutpost", "Outpost");
            text.Add("nameBase", "Base");
            text.Add("nameArray", "Array");
            text.Add("nameConstruct", "Construct");
            // Lower-case forms for use inside a longer phrase, unlike the capitalised system-type
            // labels further down.
            text.Add("system", "system");
            text.Add("binarySystem", "binary system");
            text.Add("nebula", "nebula");
            text.Add("wormHole", "worm hole");
            text.Add("zoomIn", "Zoom in");
            text.Add("zoomOut", "Zoom out");
            text.Add("music", "Toggle music");
            text.Add("quit", "Quit");
            // Ship room names; engineering is the room the damage notices below send the player
            // to.
            text.Add("bridge", "Bridge");
            text.Add("readyroom", "Ready room");
            text.Add("cargoBay", "Cargo bay");
            text.Add("engineering", "Engineering");
            text.Add("overview", "Overview");
            // The key hint is part of the label itself, so it appears wherever this key is shown.
            text.Add("log", "Log (`)");
            text.Add("transmissions", "Transmissions");
            text.Add("noTransmissions", "No transmissions received");
            // The Ctrl+↑ / Ctrl+↓ hint is written here and again in buildMenuInstructions; both
            // hints exist only as text.
            text.Add("scrollTransmissions", "Ctrl+↑ / Ctrl+↓ to browse");
            text.Add("incomingTransmission", "Incoming transmission");
            // Exactly 21 spaces, the same length as incomingTransmission's text, so swapping one
            // for the other keeps the drawn width unchanged.
            text.Add("incomingTransmissionBlank", "                     ");
            text.Add("captainsLog", "Captain's log");
            text.Add("grabber", "Grab object");
            text.Add("wormHoleTravel", "Use worm hole");
            
            text.Add("autosaving", "Auto-saving");
            text.Add("pan", "Pan with ↑←↓→");
            text.Add("flag", "Flag system");
            text.Add("select", "Select with ↑↓");
            text.Add("goToEntity", "Go to body");
            // science, tourism and production end in a colon and a space, so a value appended
            // directly reads 'Science: 12'; the labels from crew to chits end in a bare colon
            // instead.
            text.Add("science", "Science: ");
            text.Add("tourism", "Tourism: ");
            text.Add("production", "Production: ");
            // beamUp and beamDown share one text, so the same label shows whichever way the beam
            // goes.
            text.Add("beamUp", "Beam (space)");
            text.Add("beamDown", "Beam (space)");
            text.Add("deconstruct", "Deconstruct");
            // collect is the label for the action whose result the collected notice below reports.
            text.Add("collect", "Collect all");
            text.Add("mine", "Mine");
            text.Add("mining", "Mining");
            text.Add("dock", "Dock");
            text.Add("buildMenu", "Build menu");
            text.Add("buildMenuInstructions", "Ctrl+↑ / Ctrl+↓");
            // build ends in a space so a structure name can follow, as in 'Build ' + 'Mine' giving
            // 'Build Mine'.
            text.Add("build", "Build ");
            text.Add("buildInstructions", "Space/Enter to build");
            // aboveGround and onGround end in ': ' so a name can be appended directly.
            text.Add("aboveGround", "Above ground: ");
            text.Add("onGround", "On ground: ");
            text.Add("crew", "Crew roster:");
            text.Add("inSystem", "System:");
            text.Add("targetEntity", "Heading:");
            text.Add("inEntity", "Orbitting:");
            text.Add("overTile", "Local area:");
            text.Add("chits", "Chits:");
            // One label per kind of system; the Systems database page shows the map glyph for
            // each.
            text.Add("redSunType", "Red giant system");
            // yellowSunType and whiteSunType are worded as main sequence and dwarf, while the
            // Systems page calls them yellow sun and white sun.
            text.Add("yellowSunType", "Yellow main sequence system");
            text.Add("blueSunType", "Blue giant system");
            text.Add("whiteSunType", "White dwarf system");
            text.Add("brownSunType", "Brown dwarf system");
            text.Add("binaryType", "Binary system");
            text.Add("neutronType", "Neutron star system");
            text.Add("nebulaType", "Nebula");
            text.Add("blackHoleType", "Black hole system");
            text.Add("wormHoleType", "Worm hole system");
            // Engineering strings: the four *Damage names here match the four damaged* notices
            // further down, one per ship part.
            text.Add("shelfSelect", "Browse with ←→");
            text.Add("repair", "Repair");
            text.Add("addons", "Addons");
            text.Add("noAddon", "No addon");
            text.Add("grabberAddon", "Exterior manipulator");
            text.Add("wormHoleAddon", "Integrity field emitter");
            // Display names for the cosmetic thruster-trail colours offered alongside the
            // functional addons.
            text.Add("pinkThrusters", "Pink thruster trails");
            text.Add("mintThrusters", "Mint thruster trails");
            text.Add("cyanThrusters", "Cyan thruster trails");
            // noDamage and noCargo are the texts for an empty damage list and an empty cargo bay.
            text.Add("damage", "Damage");
            text.Add("noDamage", "No damage");
            text.Add("cosmosDriveDamage", "Cosmos drive");
            text.Add("systemDriveDamage", "System drive");
            text.Add("communicationsDamage", "Communications array");
            text.Add("telepopperDamage", "Telepopper relay");
            text.Add("repairCost", "Cost to repair:");
            text.Add("noCargo", "No cargo");
            text.Add("leave", "Leave");
            text.Add("scrapShop", "Bob's Scrapyard");
            text.Add("bar", "Bar");
            text.Add("rockBlaster", "Rock Blaster");
            text.Add("talk", "Talk to patrons");
            text.Add("randomPatron", "Random patron at the bar");
            text.Add("partsShop", "Parts shop");
            text.Add("addonsShop", "Addons shop");
            // database labels the cosmic database whose pages are the grid at the top of this
            // constructor.
            text.Add("database", "Cosmic database");
            text.Add("pirateHideout", "Pirate hideout");
            text.Add("you", "On you");
            text.Add("buy", "Buy");
            text.Add("sell", "Sell");
            // The buy and sell key hints, enter and backspace, are written into these strings.
            text.Add("buyHelp", "Buy with enter");
            text.Add("sellHelp", "Sell with backspace");
            // page ends in a space and of has spaces on both sides, so 'Page ' + 2 + ' of ' + 3
            // reads 'Page 2 of 3'.
            text.Add("page", "Page ");
            text.Add("of", " of ");
            text.Add("alreadyPurchased", "This addon has already been installed");
            // Bar dialogue, numbered 1 to 19 with no gaps; <br/> splits a message into screen
            // lines broken by hand at about 50 characters, and a double <br/><br/> leaves a blank
            // line between paragraphs.
            text.Add("patronConversation1", "Check out them bits of floating space junk for<br/>shiny things you should");
            text.Add("patronConversation2", "Praise Vectron!<br/><br/>You know, from the scrolls?<br/>I'm sure someone said something about scrolls...<br/>The ancient scrolls of Vectron?<br/>But then nobody I know has actually seen them...<br/>By Vectron's face, I sure hope someone finds the<br/>scrolls one day!");
            text.Add("patronConversation3", "Strange what turns up in the lithrogen seas and<br/>rivers on a planet's surface...");
            text.Add("patronConversation4", "I hear the first footprints on the moon were an<br/>awfully long time ago - I should like to have seen<br/>them in their prime.");
            text.Add("patronConversation5", "You can find some amazing things out there if you<br/>look hard enough ;)");
            text.Add("patronConversation6", "Have you ever gone through a worm hole?");
            text.Add("patronConversation7", "I wonder why there are no green stars...");
            text.Add("patronConversation8", "Watch out for pirates!");
            text.Add("patronConversation9", "Some say the Grog α and Grog ß have been fighting<br/>for millenia now.<br/><br/>Don't get caught up in one of their conflicts!");
            text.Add("patronConversation10", "Do you ever feel like you're being controlled?<br/>Did I say that of my own free will or is there<br/>someone pulling the strings?");
            // Kept verbatim as a line-wrapped string of seven-digit groups; the <br/> breaks fall
            // between groups, never inside one.
            text.Add("patronConversation11", "1010100 1101000 1101001 1110011 0100000 1101001<br/>1110011 0100000 1100001 1101110 0100000 1101001<br/>1101110 1110110 1100001 1110011 1101001 1101111<br/>1101110 0100000 1101111 1100110 0100000 1110000<br/>1110010 1101001 1110110 1100001 1100011 1111001<br/>0100001");
            text.Add("patronConversation12", "Were you lucky enough to catch the conference on<br/>philosotropics?<br/>They were really touching on some ground breaking<br/>stuff.");
            text.Add("patronConversation13", "Do you think if you are small enough, there's no way<br/>to see white light?");
            // Refers to the Rock Blaster game whose strings follow further down.
            text.Add("patronConversation14", "Bet you can't beat my high score on Rock Blaster");
            text.Add("patronConversation15", "Do you believe in space bugs?");
            text.Add("patronConversation16", "I just enjoy staring out the window and watching the<br/>cosmos go by");
            text.Add("patronConversation17", "You mean your species has a central set of guiding<br/>principles that you all have to follow for the good<br/>of the cosmos?<br/><br/>Sounds like a good idea to me - maybe we should get<br/>the pirates on board too.");
            text.Add("patronConversation18", "I used to be an explorer like you, but then I took<br/>a hypo-dart to the knee");
            text.Add("patronConversation19", "Do you ever wonder how machines can move and talk?<br/><br/>I see no tiny life forms running the gears and<br/>moving their limbs...<br/>But then I see no such thing in you either; you run<br/>on food and juice.<br/><br/>I guess we must have figured out what robots eat...");
            // built has a leading space, and received and collectedCollectible have trailing ones,
            // so each joins directly to an item or structure name, as in 'Received ' + 'Fuel'.
            text.Add("built", " built");
            text.Add("received", "Received ");
            text.Add("collectedCollectible", "You found ");
            
            // Notices after resource transfers; collected states that all storage yards are
            // emptied into the cargo bay, as the Industry page also says.
            text.Add("receivedLoot", "Received a collection of resources");
            text.Add("collected", "Beamed all resources from storage yards to cargo bay");
            // The three build refusals are separate keys so each reason can be reported on its
            // own.
            text.Add("buildWarningInvalid", "Cannot build this here");
            text.Add("buildWarningInsufficient", "Not enough resources to build this");
            text.Add("buildWarningNotClear", "Unstable building conditions");
            
            // Failure notices for buying, inventory space and beaming.
            text.Add("noFunds", "You do not have sufficient chits to buy that");
            text.Add("fullInventory", "Inventory full");
            text.Add("noBeamSite", "Beam down site is blocked");
            text.Add("nothingToBeam", "Nothing to beam down");
            // wormHoled1 and wormHoled2 wrap a system name: 'Worm holed to the ' + name + '
            // system'.
            text.Add("wormHoled1", "Worm holed to the ");
            text.Add("wormHoled2", " system");
            text.Add("collectibleWarning", "Something seems to be blocking us");
            text.Add("crewFull", "Cannot add any more crew");
            text.Add("oldCosmos", "This cosmos has been loaded from a previous version");
            // One worn-out notice per damageable ship part, each pointing the player to
            // engineering where the repair strings above apply.
            text.Add("damagedCosmosDrive", "Your cosmos drive has worn out from use - head to engineering to repair it");
            text.Add("damagedSystemDrive", "Your system drive has worn out from use - head to engineering to repair it");
            text.Add("damagedCommunications", "Your communications array has worn out from use - head to engineering to repair it");
            text.Add("damagedTelepopper", "Your telepopper relay has worn out from use - head to engineering to repair it");
            // States the cost of a damaged telepopper relay: surface operation time doubles.
            text.Add("telepopperMiningDoubled", "Surface operation time doubled due to manual resource transfer (telepopper relay damaged)");
            
            // Species names; grogA and grogB differ only by the Greek α and the ß sign.
            text.Add("catto", "Catto");
            text.Add("beeboop", "Beeboop");
            text.Add("vectron", "Vectron");
            text.Add("lintorian", "Lintorian");
            text.Add("grogA", "Grog α");
            text.Add("grogB", "Grog ß");
            // Rank prefixes end in a space and role words start with one, so a rank, a name and a
            // role joined with no separators read correctly, as in 'Ensign ' + 'Catto' + '
            // Doctor'.
            text.Add("commander", "Cmdr. ");
            text.Add("lieutenantCommander", "Lt. Cmdr. ");
            text.Add("lieutenant", "Lt. ");
            text.Add("crewman", "Crewman ");
            text.Add("ensign", "Ensign ");
            text.Add("passenger", " Passenger");
            text.Add("engineer", " Engineer");
            text.Add("doctor", " Doctor");
            text.Add("waster", " Waster");
            // The pirate and unknown prefixes also end in a space so a name can be appended.
            text.Add("pirateLord", "Pirate Lord ");
            text.Add("pirate", "Pirate ");
            text.Add("unknown", "Unknown ");
            // Strings for the Rock Blaster game; score and highScore end in a space for the
            // number.
            text.Add("gameOver", "Game Over");
            text.Add("score", "Score: ");
            text.Add("highScore", "High score: ");
            text.Add("pressSpace", "Press space to play");
            // Story messages in step order 1 to 8; story4N is the alternative to story4 that its
            // text ties to a mine built over no valuable deposit.
            text.Add("story1", "Yay! We made it to space!<br/><br/>Now that we finally have you up there, we need you<br/>to start our space-faring civilization with an<br/>automated mining operation.<br/><br/>We've supplied you with most of what you'll need<br/>for this but you'll have to collect a few things<br/>from our heliocentric space station first.<br/><br/>Go to 'Space Dock 1' in the 'Cattus' system.");
            // story2 lists the exact starting supplies to collect, one per line with a leading
            // space as indent.
            text.Add("story2", "Right, now you're here, you'll need to pick up the<br/>following:<br/> 2x crayons<br/> 1x juice<br/> 1x fluff<br/> 4x sunlight cups<br/> 2x soft metal<br/><br/>This is valuable stuff, so don't mess up.");
            text.Add("story3", "Excellent! You'll want to find a suitable place to<br/>start our mining colony so have a hunt for somewhere<br/>you can mine something valuable. (Check the shops<br/>for what sells well.)<br/><br/>Remember to find a system with sufficient solar<br/>energy unless you're planning to build an explosion<br/>chamber to power this thing.");
            // story4 spells out the full connection rule, a road to a dwelling and conduit to a
            // power source, as on the Infrastructure page.
            text.Add("story4", "So we've got a mine above something valuable right?<br/><br/>Now, that thing is going to need workers to operate<br/>it & energy to run the mechanism.<br/><br/>Build a dwelling & a sunlight absorber nearby, but<br/>not too close - a road & energy conduit need to<br/>connect the 2 buildings to the mine.<br/><br/>Once you've built the dwelling, you'll need to beam<br/>down some life forms into it from your cargo bay.");
            text.Add("story4N", "That mine's not going to produce very much just<br/>drilling into dirt.<br/><br/>You're going to want to build one over a valuable<br/>deposit.");
            // story5 restates the Automation page rule that resources are deposited north of the
            // industry that made them.
            text.Add("story5", "Great! Now the mine is pumping out raw resources<br/>onto the ground just north of it.<br/><br/>You're going to want to this processed in a<br/>refinery but I suspect your supplies are dwindling.<br/><br/>Why not collect a few resources to sell for the<br/>parts we need for the refinery.<br/><br/>Don't forget, you'll need supplies for a conveyor<br/>belt between the mine and refinery too.");
            text.Add("story6", "Same deal as before, this refinery needs workers<br/>from a dwelling & energy from a sunlight absorber or<br/>explosion chamber.<br/><br/>Keep in mind, the refining process takes more energy<br/>so the power source may need to be quite close.<br/><br/>Check the database in a space station for details<br/>on energy consumption.");
            text.Add("story7", "If you're going to leave this mining colony<br/>operational while you're away, you need these<br/>processed resources to feed into a powered storage<br/>yard to await collection.<br/><br/>Build a storage yard & connect it up as before, then<br/>we can call our venture into space a success!");
            text.Add("story8", "Excellent! Now we have a permanent off-world colony<br/>and can truly spread out into the stars.<br/><br/>Remember to come back & collect the contents of the<br/>storage yard from time to time; you'll need the<br/>chits if you're going to expand our operations<br/>further.");
            text.Add("spaceStationDamage", "Property damage is strictly frowned upon by<br/>management!<br/><br/>Cease your operations or face a fine!");
            
            // pirate1 and pirate2 wrap a ship name: pirate1 ends just before the name and pirate2
            // starts with the '!' that follows it.
            text.Add("pirateClue", "Yarr!<br/>If it be fortune yee be lookin' for, seek out a<br/>space station around a black hole or a worm hole in<br/>a system with no more than one neighbour<br/><br/>Once yer onboard, ask for Captain T! ;)");
            text.Add("pirate1", "Yarr!<br/>This be Cpt. Fiercename of the ");
            text.Add("pirate2", "!<br/>Back ye ship off or prepare ye to be boarded! >:(");
            
            // static is deliberate noise text built from <br/>-separated fragments.
            text.Add("static", "kzzt<br/>fppbrrst<br/>nnnnnuiop");
            // States a ¢1000 fine and a science-rating cut; the amount appears only as text here.
            text.Add("primeDirective", "These life forms were here first!<br/><br/>Find a less destructive way to solve your problems.<br/>You have been fined ¢1000 for your actions and your<br/>colony's science rating has been severely reduced<br/>as a result.");
            // Tile names keyed by id, in groups with gaps between them: 0 to 17 space and raw
            // resources, 32 to 46 refined resources, 64 and 65 compounds, 94 to 124 terrain and
            // structures, 128 to 144 products, 192 to 205 roads, conduits and the Tytopop pair,
            // and 240 to 253 collectibles. Ids in the gaps, such as 20 or 150, have no name here.
            tile.Add(0, "Space");
            tile.Add(1, "Lithrogen liquid");
            tile.Add(2, "Calcygen powder");
            tile.Add(3, "Potanium ore");
            tile.Add(4, "Ranium ore");
            tile.Add(5, "Chronc ore");
            tile.Add(6, "Cobron chunks");
            tile.Add(7, "Ird ore");
            tile.Add(8, "Nipper ore");
            tile.Add(9, "Subalt ore");
            tile.Add(10, "Gomium ore");
            tile.Add(11, "Nitygen gas");
            tile.Add(12, "Silitz crystals");
            tile.Add(13, "Susnic powder");
            tile.Add(14, "Letin ore");
            tile.Add(15, "Oxorine gas");
            tile.Add(16, "Plasnon");
            tile.Add(17, "Polluted oxorine gas");
            // For raw ids 1 to 15 the refined form sits 31 higher, so 4 Ranium ore becomes 35
            // Powdered ranium and 15 Oxorine gas becomes 46 Oxorine canister; 16 Plasnon has no
            // entry at 47.
            tile.Add(32, "Lithrogen canister");
            tile.Add(33, "Condensed calcygen");
            tile.Add(34, "Potanium lattice");
            tile.Add(35, "Powdered ranium");
            tile.Add(36, "Chronc bar");
            tile.Add(37, "Refined cobron");
            tile.Add(38, "Ird bar");
            tile.Add(39, "Nipper bar");
            tile.Add(40, "Subalt bar");
            tile.Add(41, "Gomium bar");
            tile.Add(42, "Nitygen canister");
            tile.Add(43, "Silitz pellets");
            tile.Add(44, "Refined susnic");
            tile.Add(45, "Letin bar");
            tile.Add(46, "Oxorine canister");
            // The two compounds pair with the last two Production [2/2] recipes: Si plus Ir gives
            // Silird, and Ca plus Co gives Calron.
            tile.Add(64, "Silird chunk");
            tile.Add(65, "Calron chunk");

            // Terrain and structures; 103 is an empty dwelling and 121 the same dwelling once
            // occupied, which the Infrastructure page requires before roads supply workers.
            tile.Add(94, "Garden");
            tile.Add(95, "Wall");
            tile.Add(96, "Organics");
            tile.Add(97, "Life forms");
            tile.Add(98, "Rock");
            tile.Add(99, "Soil");
            tile.Add(100, "Grass");
            tile.Add(101, "Tree");
            tile.Add(102, "Ice");
            tile.Add(103, "Dwelling");
            tile.Add(104, "Dock");
            tile.Add(105, "Mine");
            tile.Add(106, "Extractor");
            tile.Add(107, "Refinery");
            tile.Add(108, "Factory");
            tile.Add(109, "Yard");
            tile.Add(110, "Sunlight absorber");
            tile.Add(111, "Explosion chamber");
            // Eight conveyor ids share one display name, so the name alone does not tell them
            // apart.
            tile.Add(112, "Conveyor");
            tile.Add(113, "Conveyor");
            tile.Add(114, "Conveyor");
            tile.Add(115, "Conveyor");
            tile.Add(116, "Conveyor");
            tile.Add(117, "Conveyor");
            tile.Add(118, "Conveyor");
            tile.Add(119, "Conveyor");
            // Controller 120 is the tile the Automation page describes beside splitter belts.
            tile.Add(120, "Controller");
            tile.Add(121, "Occupied dwelling");
            tile.Add(122, "Biosphere");
            tile.Add(123, "Hotel");
            tile.Add(124, "Laboratory");

            // Products. For refined ids 32 to 45 the product sits 96 higher, matching the
            // Production pages: 33 Condensed calcygen gives 129 Fluff, and 42 Nitygen canister
            // gives 138 Fuel.
            tile.Add(128, "Juice");
            tile.Add(129, "Fluff");
            tile.Add(130, "Hard metal");
            tile.Add(131, "Enriched ranium");
            tile.Add(132, "Metal");
            tile.Add(133, "Crayons");
            tile.Add(134, "Metal plating");
            tile.Add(135, "Conductor");
            tile.Add(136, "Sunlight cup");
            tile.Add(137, "Valuables");
            tile.Add(138, "Fuel");
            tile.Add(139, "Glass");
            tile.Add(140, "Poison");
            tile.Add(141, "Soft metal");
            tile.Add(142, "Plasnon canister");
            // The compound products sit 79 above their compounds: 64 Silird gives 143 Transparent
            // plating, and 65 Calron gives 144 Hard plating.
            tile.Add(143, "Transparent plating");
            tile.Add(144, "Hard plating");

            // Road and conduit names carry their load. 193 to 195 show 1 to 3☺, the most an
            // occupied dwelling gives out. For 197 to 203 the power is (id minus 196) times 100p,
            // so 199 is 300p and 203 is 700p, the explosion chamber's full output.
            tile.Add(192, "Road");
            tile.Add(193, "Connected road (1☺)");
            tile.Add(194, "Connected road (2☺)");
            tile.Add(195, "Connected road (3☺)");
            tile.Add(196, "Conduit");
            tile.Add(197, "Illuminated conduit (100p)");
            tile.Add(198, "Illuminated conduit (200p)");
            tile.Add(199, "Illuminated conduit (300p)");
            tile.Add(200, "Illuminated conduit (400p)");
            tile.Add(201, "Illuminated conduit (500p)");
            tile.Add(202, "Illuminated conduit (600p)");
            tile.Add(203, "Illuminated conduit (700p)");
            // Tytopop and Hive are the creature and its home described on the Dangers page.
            tile.Add(204, "Tytopop");
            tile.Add(205, "Hive");

            // Collectible names are full phrases, mostly with their own article, so 'You found ' +
            // name reads as a sentence.
            tile.Add(240, "A purple sea urchin");
            tile.Add(241, "A matching pair of socks");
            tile.Add(242, "A golden record");
            tile.Add(243, "A toy spaceship");
            tile.Add(244, "A subterranean relic");
            tile.Add(245, "Codepage 437");
            tile.Add(246, "The scrolls of Vectron");
            tile.Add(247, "Beandog");
            tile.Add(248, "A fossil");
            tile.Add(249, "A plastic can harness");
            tile.Add(250, "A blade");
            tile.Add(251, "Ro-Buddy");
            tile.Add(252, "A footprint");
            tile.Add(253, "The pirate's flag");
            // Resource names keyed by the same ids as tile, with identical text for every shared
            // id. Only items that can be carried appear here. Ids 0 and 17, terrain, structures,
            // roads, conduits and collectibles are absent, while 96 Organics and 97 Life forms
            // from the terrain range are included.
            resource.Add(1, "Lithrogen liquid");
            resource.Add(2, "Calcygen powder");
            resource.Add(3, "Potanium ore");
            resource.Add(4, "Ranium ore");
            resource.Add(5, "Chronc ore");
            resource.Add(6, "Cobron chunks");
            resource.Add(7, "Ird ore");
            resource.Add(8, "Nipper ore");
            resource.Add(9, "Subalt ore");
            resource.Add(10, "Gomium ore");
            resource.Add(11, "Nitygen gas");
            resource.Add(12, "Silitz crystals");
            resource.Add(13, "Susnic powder");
            resource.Add(14, "Letin ore");
            resource.Add(15, "Oxorine gas");
            resource.Add(16, "Plasnon");
            resource.Add(32, "Lithrogen canister");
            resource.Add(33, "Condensed calcygen");
            resource.Add(34, "Potanium lattice");
            resource.Add(35, "Powdered ranium");
            resource.Add(36, "Chronc bar");
            resource.Add(37, "Refined cobron");
            resource.Add(38, "Ird bar");
            resource.Add(39, "Nipper bar");
            resource.Add(40, "Subalt bar");
            resource.Add(41, "Gomium bar");
            resource.Add(42, "Nitygen canister");
            resource.Add(43, "Silitz pellets");
            resource.Add(44, "Refined susnic");
            resource.Add(45, "Letin bar");
            resource.Add(46, "Oxorine canister");
            resource.Add(64, "Silird chunk");
            resource.Add(65, "Calron chunk");
            // Organics and life forms are the only ids from the 94 to 124 range that count as
            // resources; life forms are what story4 says gets beamed into dwellings.
            resource.Add(96, "Organics");
            resource.Add(97, "Life forms");
            // Products 128 to 144, the same block as in tile.
            resource.Add(128, "Juice");
            resource.Add(129, "Fluff");
            resource.Add(130, "Hard metal");
            resource.Add(131, "Enriched ranium");
            resource.Add(132, "Metal");
            resource.Add(133, "Crayons");
            resource.Add(134, "Metal plating");
            resource.Add(135, "Conductor");
            resource.Add(136, "Sunlight cup");
            resource.Add(137, "Valuables");
            resource.Add(138, "Fuel");
            resource.Add(139, "Glass");
            resource.Add(140, "Poison");
            resource.Add(141, "Soft metal");
            resource.Add(142, "Plasnon canister");
            resource.Add(143, "Transparent plating");
            resource.Add(144, "Hard plating");
        }
    }
}
