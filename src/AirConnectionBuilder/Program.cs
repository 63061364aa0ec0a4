/*
 * Runs a console menu loop for maintaining the location and route master files and for launching
 * route searches over them. Main reads a main-menu choice, then a submenu choice, and dispatches
 * either to data entry, which appends to NodeMaster.txt or RouteMaster.txt through StaticContent,
 * or to one of three searches that load a fresh Map and hand it to Algorithm. StaticContent both
 * renders menu text and refreshes Program.availableNodes and availableRoutes from the files, so
 * the screen that reads them must be shown before the input checked against them. Entering 0 at a
 * closing prompt restarts from the main menu; any other key ends the program.
 */
using AirConnectionBuilder.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace AirConnectionBuilder
{

    class Program
    {
        /// <summary>
        /// Base directory of the running app; both master files are resolved under it with a
        /// backslash separator.
        /// </summary>
        public static string folderPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Comma-separated location names, empty until MasterDataEntry or FindRouteOption reads
        /// NodeMaster.txt; menu validation and Map.Load both use it.
        /// </summary>
        public static string availableNodes = string.Empty;
        /// <summary>
        /// Comma-separated route entries, refreshed only by MasterDataEntry and used for display.
        /// </summary>
        public static string availableRoutes = string.Empty;

        static void Main(string[] args)
        {
            // Exit becomes true when the user asks to go back to the main menu, which makes the
            // outermost loop repeat; false lets Main finish.
            var Exit = false;
            do
            {
                Exit = false;
                // Constructing StaticContent rewrites both master files, creating them with
                // default data when they are missing.
                StaticContent staticContent = new StaticContent();
                // Created fresh on each pass of the outer loop, so a search's location list starts
                // empty.
                StringBuilder sbUserInput = new StringBuilder();
                string ParentMenu = string.Empty;
                string SubMenu = string.Empty;
                do
                {
                    Console.Clear();
                    Console.WriteLine(staticContent.HeaderInfo());
                    Console.WriteLine(staticContent.Menu());
                    Console.WriteLine("Please enter your option:\t");
                    Console.Write("User Input:");
                    ParentMenu = Console.ReadLine().ToUpper();
                    // A choice passes when it contains 1 or 2 anywhere; on rejection, continue
                    // reaches the loop condition, which repeats because SubMenu is still empty or
                    // 0.
                    if (!ParentMenu.Contains("1") && !ParentMenu.Contains("2"))
                    {
                        ParentMenu = string.Empty;
                        Console.WriteLine("=====> Wrong Keyword <=====");
                        continue;
                    }
                    else
                    {
                        do // First Sub Menu
                        {

                            // SubMenu text depends on the exact ParentMenu value; anything but 1
                            // or 2 shows nothing.
                            Console.WriteLine(staticContent.SubMenu(ParentMenu));
                            Console.WriteLine("Please enter your option:\t");
                            Console.Write("User Input:");
                            SubMenu = Console.ReadLine().ToUpper();

                            // Inside this switch, continue jumps to the submenu loop's condition:
                            // an empty SubMenu redisplays the submenu, while 0 leaves it and the
                            // outer condition returns to the main menu.
                            switch (ParentMenu)
                            {
                                case "1":
                                    if(!SubMenu.Contains("1") && !SubMenu.Contains("2"))
                                    {
                                        // 0 is not empty, so it leaves the submenu loop, and the
                                        // outer condition then sees 0 and shows the main menu
                                        // again.
                                        if (SubMenu == "0")
                                            continue;

                                        SubMenu = string.Empty;
                                        Console.WriteLine("=====> Wrong Keyword <=====");
                                        continue;
                                    }


                                    switch (SubMenu)
                                    {
                                        case "1":
                                            //////// Log For Child Menu of Master Data Setup
                                            Console.WriteLine(staticContent.MasterDataEntry(SubMenu));
                                            // Each pass asks for one location; a name already in
                                            // availableNodes is reported and the prompt repeats.
                                            // availableNodes is the list read when the entry
                                            // screen was shown, so locations saved during this
                                            // loop are not part of the check.
                                            while (true)
                                            {
                                                sbUserInput.Clear();
                                                Console.WriteLine("Enter new location:\t");
                                                Console.Write("User Input:");
                                                var nodeInput = Console.ReadLine().ToUpper();

                                                if (availableNodes.Split(',').Contains(nodeInput))
                                                {
                                                    Console.WriteLine("Location: " + nodeInput + " is already exists.\t");

                                                }
                                                else
                                                {
                                                    sbUserInput.Append(nodeInput);
                                                    Console.WriteLine("Do you want to save?\n ** Press 'Y' for YES or any other key to cancel..!!");
                                                    Console.Write("User Input:");
                                                    var chooice = Console.ReadLine().ToUpper();
                                                    if (chooice == "Y")
                                                    {
                                                        // The leading comma appends the name as one more
                                                        // item of the node list, e.g. saving X to A,B gives
                                                        // A,B,X.
                                                        StaticContent.WriteNodeMasterInfo("," + sbUserInput.ToString());
                                                    }

                                                    Console.WriteLine("Would you like to add more location? \n ** Press 'Y' for YES or any other key to continue..!!");
                                                    Console.Write("User Input:");
                                                    if (Console.ReadLine().ToUpper() != "Y")
                                                    {
                                                        break;
                                                    }
                                                }

                                            }
                                            // Reached after the user declines to add more; the
                                            // same closing prompt ends every action below.
                                            Console.WriteLine("Thank you for using our application.");
                                            Console.WriteLine("\nPress  any key to exit or '0' to go back Main Menu.");
                                            Console.Write("User Input:");
                                            // 0 sets Exit so the outermost loop shows the main
                                            // menu again; any other input lets Main finish.
                                            if (Console.ReadLine() == "0")
                                                Exit = true;
                                            break;
                                        case "2":
                                            Console.WriteLine(staticContent.MasterDataEntry(SubMenu));
                                            // A rejected source, destination or cost restarts the
                                            // loop from the source prompt, discarding what was
                                            // entered in that pass.
                                            while (true)
                                            {
                                                sbUserInput.Clear();
                                                Console.WriteLine("Enter Source location:\t");
                                                Console.Write("User Input:");
                                                var routeInput = Console.ReadLine().ToUpper();

                                                // Routes entered here only name locations in the
                                                // loaded node list, which keeps Map.Load from
                                                // dropping them later.
                                                if (!availableNodes.Split(',').Contains(routeInput))
                                                {
                                                    Console.WriteLine("Location: " + routeInput + " not available.\t");
                                                    continue;
                                                }
                                                sbUserInput.Append(routeInput);

                                                Console.WriteLine("Enter Destination location:\t");
                                                Console.Write("User Input:");
                                                routeInput = Console.ReadLine().ToUpper();

                                                if (!availableNodes.Split(',').Contains(routeInput))
                                                {
                                                    Console.WriteLine("Location: " + routeInput + " not available.\t");
                                                    continue;
                                                }
                                                sbUserInput.Append("-" + routeInput);

                                                Console.WriteLine("Enter Cost:\t");
                                                // The cost is read as text so the exact typed form
                                                // can be stored after validation.
                                                Console.Write("User Input:");
                                                routeInput = Console.ReadLine().ToUpper();

                                                // The cost is only checked here; the typed text, not
                                                // the parsed value, is stored, e.g. source A,
                                                // destination D and cost 75 become A-D-75.
                                                if (!Double.TryParse(routeInput,out double cost))
                                                {
                                                    Console.WriteLine("Location: " + routeInput + " not a vaild amount.\t");
                                                    continue;
                                                }

                                                sbUserInput.Append("-" + routeInput);

                                                Console.WriteLine("Do you want to save?\n ** Press 'Y' for YES or any other key to cancel..!!");
                                                Console.Write("User Input:");

                                                if (Console.ReadLine().ToUpper() == "Y")
                                                {
                                                    // WriteRouteMasterInfo refuses an entry whose source
                                                    // and destination are already stored together,
                                                    // whatever its cost.
                                                    StaticContent.WriteRouteMasterInfo("," + sbUserInput.ToString());
                                                }

                                                Console.WriteLine("Would you like to add more route? \n ** Press 'Y' for YES or any other key to continue..!!");
                                                Console.Write("User Input:");
                                                if (Console.ReadLine().ToUpper() != "Y")
                                                {
                                                    break;
                                                }
                                            }
                                            Console.WriteLine("Thank you for using our application.");
                                            Console.WriteLine("\nPress  any key to exit or '0' to go back Main Menu.");
                                            Console.Write("User Input:");
                                            if (Console.ReadLine() == "0")
                                                Exit = true;
                                            break;

                                        default:
                                            continue;
                                    }

                                    break;
                                case "2": //  Find Route Menu
                                    
                                    // Checked before validation because 0 contains none of the
                                    // option digits and would otherwise be reported as a wrong
                                    // keyword.
                                    if (SubMenu == "0")
                                        continue;

                                    // Like the main menu, any value containing 1, 2 or 3 passes;
                                    // only the exact values are handled by the switch below.
                                    if (!SubMenu.Contains("1") && !SubMenu.Contains("2") && !SubMenu.Contains("3"))
                                    {

                                        SubMenu = string.Empty;
                                        Console.WriteLine("=====> Wrong Keyword <=====");
                                        continue;
                                    }

                                    string filterOption = string.Empty;
                                    Double userFilterValue = 0;

                                    switch (SubMenu)
                                    {
                                        case "1":
                                            //////// Log For Child Menu of Find Route
                                            Console.WriteLine(staticContent.FindRouteOption(SubMenu));

                                            Console.WriteLine("Enter your start location:\t");
                                            Console.Write("User Input:");
                                            // Each name is followed by a comma; the last comma is
                                            // removed before the search, e.g. start A, destination
                                            // E and via stop C give A,E,C.
                                            sbUserInput.Append(Console.ReadLine().ToUpper() + ",");

                                            Console.WriteLine("Enter your destination location:\t");
                                            Console.Write("User Input:");
                                            sbUserInput.Append(Console.ReadLine().ToUpper() + ",");

                                            // Via Stop
                                            while(true)
                                            {
                                                Console.WriteLine("Would you like to add one more destination? \n ** Press 'Y' for YES or any other key to continue..!!");
                                                Console.Write("User Input:");
                                                if (Console.ReadLine().ToUpper() != "Y")
                                                {
                                                    break;
                                                }

                                                Console.WriteLine("Type your via Stopage:\t");
                                                Console.Write("User Input:");
                                                sbUserInput.Append(Console.ReadLine().ToUpper() + ",");

                                            }

                                            // Remove changes the builder in place and returns it,
                                            // so ToString sees the string without its trailing
                                            // comma.
                                            DirectRouteSearch(availableNodes, sbUserInput.Remove(sbUserInput.Length - 1, 1).ToString());
                                            Console.WriteLine("Thank you for using our application.");
                                            Console.WriteLine("\nPress  any key to exit or '0' to go back Main Menu.");
                                            Console.Write("User Input:");
                                            if (Console.ReadLine() == "0")
                                                Exit = true;
                                            break;
                                        case "2": //Locate  all possible itineraries objective
                                            Console.WriteLine(staticContent.FindRouteOption(SubMenu));

                                            Console.WriteLine("Enter your start location:\t");
                                            Console.Write("User Input:");
                                            sbUserInput.Append(Console.ReadLine().ToUpper() + ",");

                                            Console.WriteLine("Enter your destination location:\t");
                                            Console.Write("User Input:");
                                            sbUserInput.Append(Console.ReadLine().ToUpper() + ",");

                                            // FIlter

                                            filterOption = string.Empty;
                                            userFilterValue = 0;

                                            // Repeats until an exact 1, 2 or 3 is entered and, for
                                            // 1 or 2, a number that parses; option 3 leaves the
                                            // limit at 0.
                                            while (true)
                                            {
                                                // Reset each pass so a rejected option is not
                                                // carried into the check below.
                                                filterOption = string.Empty;
                                                Console.WriteLine(staticContent.FilterMenu());
                                                Console.Write("User Input:");
                                                filterOption = Console.ReadLine().ToUpper();
                                                if (filterOption != "1"
                                                    && filterOption != "2"
                                                    && filterOption != "3"
                                                    )
                                                {
                                                    Console.WriteLine("=====> Wrong Keyword <=====");
                                                    continue;
                                                }

                                                if(filterOption != "3")
                                                {
                                                    Console.WriteLine("Enter your limit value:");
                                                    Console.Write("User Input:");
                                                    // A failed parse redisplays the filter menu, so the
                                                    // option itself must be chosen again.
                                                    if(!Double.TryParse(Console.ReadLine().ToUpper(),out userFilterValue) )
                                                    {
                                                        Console.WriteLine("=====> Wrong Keyword <=====");
                                                        continue;
                                                    }

                                                }

                                                break;
                                            }

                                            // The filter option and limit are passed as entered;
                                            // the itinerary string holds only start and
                                            // destination, e.g. A,I.
                                            AllRouteSearch(availableNodes, sbUserInput.Remove(sbUserInput.Length - 1, 1).ToString(), filterOption, userFilterValue);
                                            Console.WriteLine("Thank you for using our application.");
                                            Console.WriteLine("\nPress  any key to exit or '0' to go back Main Menu.");
                                            Console.Write("User Input:");
                                            if (Console.ReadLine() == "0")
                                                Exit = true;
                                            break;
                                        case "3": //Locate the nexpensive and cheapest return itinerary objective
                                            Console.WriteLine(staticContent.FindRouteOption(SubMenu));

                                            Console.WriteLine("Enter your start location:\t");
                                            Console.Write("User Input:");
                                            sbUserInput.Append(Console.ReadLine().ToUpper() + ",");

                                            Console.WriteLine("Enter your destination location:\t");
                                            Console.Write("User Input:");
                                            sbUserInput.Append(Console.ReadLine().ToUpper() + ",");

                                            // Only start and destination are collected here; the
                                            // return search inside ShortestRouteSearch reuses the
                                            // same string.
                                            ShortestRouteSearch(availableNodes, sbUserInput.Remove(sbUserInput.Length - 1, 1).ToString());

                                            Console.WriteLine("\nThank you for using our application.");
                                            Console.WriteLine("\nPress  any key to exit or '0' to go back Main Menu.");
                                            Console.Write("User Input:");
                                            if (Console.ReadLine() == "0")
                                                Exit = true;
                                            break;
                                    }

                                    break;
                                default:
                                    break;
                            }

                        } while (string.IsNullOrEmpty(SubMenu));
                    }
                } while (string.IsNullOrEmpty(SubMenu) || SubMenu == "0");
            } while (Exit);

            
        }

        /// <summary>
        /// Loads a new Map from the current route file, then times only the Algorithm call, not the
        /// load; route text and cost come back through out parameters, and a null cost prints as
        /// nothing after Total Cost.
        /// </summary>
        static void DirectRouteSearch(string nodes, string useritinerary)
        {
            Map map = Map.Load(nodes);
            var itinery = string.Empty;
            double? cost = 0;

            Stopwatch objWatch = Stopwatch.StartNew();
            Algorithm.ObjectiveOne(map, useritinerary, out itinery, out cost);
            objWatch.Stop();
            Console.WriteLine("#### Your itinerary Details :: Route => " + itinery + "\t Total Cost:" + cost + "\n");
            Console.WriteLine("*** Total Execution Time:" + objWatch.Elapsed.TotalSeconds);


        }

        /// <summary>
        /// Runs ObjectiveThree at most twice: first with false, then with true on a newly loaded
        /// map when the first run ended with a positive cost between different start and end nodes.
        /// </summary>
        static void ShortestRouteSearch(string nodes, string useritinerary)
        {
            Map map = Map.Load(nodes);
            var itinery = string.Empty;
            double? cost = 0;

            Stopwatch objWatch = Stopwatch.StartNew();
            // The final false argument selects the first run; the call fills itinery and cost.
            Algorithm.ObjectiveThree(map, useritinerary,out itinery, out cost, false);
            objWatch.Stop();
            Console.WriteLine("#### Your Cheapest itinerary Details :: Route => " + itinery + "\t Total Cost:" + cost);
            Console.WriteLine("*** Total Execution Time:" + objWatch.Elapsed.TotalSeconds);

            // Load leaves StartNode and EndNode null, so this test depends on what ObjectiveThree
            // assigned; a null cost compares false and skips the second run.
            if (map.StartNode != map.EndNode && cost > 0)
            {
                // Reloading gives new Node objects with default MinCostToStart, NearestToStart and
                // Visited, so nothing the first run may have set on the nodes carries into the
                // second.
                map= Map.Load(nodes);
                objWatch.Restart();
                // Same itinerary string, with true as the last argument; the timer is restarted so
                // only this run is measured.
                Algorithm.ObjectiveThree(map,useritinerary,out itinery, out cost, true);
                objWatch.Stop();
                Console.WriteLine("\n#### Suggested Cheapest Return itinerary Details :: Route => " + itinery + "\t Total Cost:" + cost);
                Console.WriteLine("*** Total Execution Time:" + objWatch.Elapsed.TotalSeconds);
            }
        }

        /// <summary>
        /// Passes the filter through unchanged; this method prints nothing but the elapsed time.
        /// </summary>
        static void AllRouteSearch(string nodes, string useritinerary, string filterOption, double userFilterValue)
        {
            Map map = Map.Load(nodes);

            Stopwatch objWatch = Stopwatch.StartNew();
            Algorithm.PrintAllPaths(map, useritinerary, filterOption, userFilterValue);
            objWatch.Stop();
            Console.WriteLine("\n*** Total Execution Time:" + objWatch.Elapsed.TotalSeconds);

        }

    }

    /// <summary>
    /// Supplies menu text and maintains the two master files: NodeMaster.txt holds one
    /// comma-separated line of location names and RouteMaster.txt one line of
    /// SOURCE-DESTINATION-COST entries.
    /// </summary>
    class StaticContent
    {
        /// <summary>
        /// Shared by most menu builders; each clears it first and returns a new string, so earlier
        /// results stay intact.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Calling both writers with empty content makes sure both files exist before any menu
        /// reads them.
        /// </summary>
        public StaticContent()
        {
            //Available Nodes
            WriteNodeMasterInfo("");


            //Available Routes
            WriteRouteMasterInfo("");
        }
        /// <summary>
        /// Uses its own builder, so it leaves the shared one untouched.
        /// </summary>
        public string HeaderInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("#### Welcome to Air Connection Builder Appplication ####\n");
            sb.Append("#### Developed By : Jordan Vale, Senior Software Engineer ####\n");
            return sb.ToString();
        }

        public string Menu()
        {
            sb.Clear();
            sb.Append("################ MAIN MENU ####################\n");
            sb.Append("####### 1. Master Data Entry   #######\n");
            sb.Append("####### 2. Find Route     #######\n");

            return sb.ToString();
        }

        public string FilterMenu()
        {
            sb.Clear();
            sb.Append("################ FILTER OPTIONS ####################\n");
            sb.Append("####### 1. Limit Price   #######\n");
            sb.Append("####### 2. Limit via Destination     #######\n");
            sb.Append("####### 3. No Filter     #######\n");

            return sb.ToString();
        }
        /// <summary>
        /// An unknown menu id gives an empty string.
        /// </summary>
        public string SubMenu(string MenuID)
        {
            sb.Clear();

            switch (MenuID)
            {
                case "1":
                    sb.Append("################ Master Data Entry ####################\n");
                    sb.Append("####### 1. New Destination       #######\n");
                    sb.Append("####### 2. Route Configuration #######\n");
                    sb.Append("####### 0. Back To Main Menu  #######\n");
                    break;
                case "2":
                    sb.Append("################ Find Routue ####################\n");
                    sb.Append("####### 1. Objective One     #######\n");
                    sb.Append("####### 2. Objective Two     #######\n");
                    sb.Append("####### 3. Objective Three   #######\n");
                    sb.Append("####### 0. Back To Main Menu #######\n");
                    break;
                default:
                    break;
            }


            return sb.ToString();
        }

        /// <summary>
        /// Reads both files fresh on each call and strips the line breaks added by WriteLine, so
        /// the lists shown and Program's fields reflect the latest saved data.
        /// </summary>
        public string MasterDataEntry(string SubMenuID)
        {
            sb.Clear();
            // An unknown SubMenuID still refreshes both fields but returns an empty string.
            Program.availableNodes = (System.IO.File.ReadAllText(Program.folderPath + "\\NodeMaster.txt")).Replace("\r", "").Replace("\n", "");
            Program.availableRoutes = (System.IO.File.ReadAllText(Program.folderPath + "\\RouteMaster.txt")).Replace("\r", "").Replace("\n", "");
            switch (SubMenuID)
            {
                case "1":
                    sb.Append("################ Add New Location ####################\n");
                    sb.Append("### Available Location : " + Program.availableNodes + " ########");
                    break;
                case "2":
                    sb.Append("################ Route Configuration ####################\n");
                    sb.Append("####### Enter New Route #######\n");
                    sb.Append("### Available Location : " + Program.availableNodes + " ########\n");
                    sb.Append("### Available Routes : " + Program.availableRoutes + " ########");
                    break;
            }


            return sb.ToString();
        }

        /// <summary>
        /// Refreshes availableNodes and appends the node list under the Available Routes label; an
        /// unknown id yields only that last line.
        /// </summary>
        public string FindRouteOption(string SubMenuID)
        {
            sb.Clear();
            Program.availableNodes = (System.IO.File.ReadAllText(Program.folderPath + "\\NodeMaster.txt")).Replace("\r", "").Replace("\n", "");
            switch (SubMenuID)
            {
                case "1":
                    sb.Append("################ OBJECTIVE ONE ####################\n");
                    sb.Append("####### Choose Your Destination #######\n");
                    break;
                case "2":
                    sb.Append("################ OBJECTIVE TWO ####################\n");
                    sb.Append("####### Choose Your Destination #######\n");
                    break;
                case "3":
                    sb.Append("################ OBJECTIVE THREE ####################\n");
                    sb.Append("####### Choose Your Route Option #######\n");
                    break;

            }

            sb.Append("### Available Routes : " + Program.availableNodes + " ########");
            return sb.ToString();
        }

        /// <summary>
        /// Same refresh-and-append pattern as FindRouteOption, keyed by filter id.
        /// </summary>
        public string FindFilterOption(string FilterID)
        {
            sb.Clear();
            Program.availableNodes = (System.IO.File.ReadAllText(Program.folderPath + "\\NodeMaster.txt")).Replace("\r", "").Replace("\n", "");
            switch (FilterID)
            {
                case "1":
                    sb.Append("1. Price Limit.");
                    sb.Append("####### Choose Your Destination #######\n");
                    break;
                case "2":
                    sb.Append("################ OBJECTIVE TWO ####################\n");
                    sb.Append("####### Choose Your Destination #######\n");
                    break;
                case "3":
                    sb.Append("################ OBJECTIVE THREE ####################\n");
                    sb.Append("####### Choose Your Route Option #######\n");
                    break;

            }

            sb.Append("### Available Routes : " + Program.availableNodes + " ########");
            return sb.ToString();
        }

        /// <summary>
        /// Rebuilds NodeMaster.txt from its current content plus content, kept as a single line;
        /// the StreamWriter then overwrites the file with the combined text.
        /// </summary>
        public static void WriteNodeMasterInfo(string content = "")
        {
            string fileName = "NodeMaster.txt";
            string folderPath = System.AppDomain.CurrentDomain.BaseDirectory + '\\' + fileName;
            StringBuilder sb = new StringBuilder();

            


            if (System.IO.File.Exists(folderPath))
            {
                
                // Line breaks are stripped so the stored list, written with WriteLine, reads back
                // as one comma-separated string.
                sb.Append((System.IO.File.ReadAllText(folderPath)).Replace("\r", "").Replace("\n", ""));
                sb.Append(content);
                System.IO.File.Delete(fileName);
            }



            using (System.IO.StreamWriter file = new System.IO.StreamWriter(folderPath))
            {
                // An empty builder means the built-in default location list is written instead.
                file.WriteLine(sb.Length == 0 ? "A,B,C,D,E,F,G,H,I" : sb.ToString());
            }

            // Empty content, as passed by the constructor, rewrites the file without a message.
            if (!String.IsNullOrEmpty(content))
                Console.WriteLine("Location: " + content.Replace(",", "") + " successfully added." );
        }

        /// <summary>
        /// Same rebuild as WriteNodeMasterInfo, but an entry whose source and destination pair is
        /// already stored is refused, leaving the file untouched.
        /// </summary>
        public static void WriteRouteMasterInfo(string content = "")
        {
            string fileName = "RouteMaster.txt";
            string folderPath = System.AppDomain.CurrentDomain.BaseDirectory + '\\' + fileName;
            StringBuilder sb = new StringBuilder();

            if (System.IO.File.Exists(folderPath))
            {
                sb.Append((System.IO.File.ReadAllText(folderPath)).Replace("\r", "").Replace("\n", ""));

                foreach (var item in sb.ToString().Split(','))
                {
                    // Commas are stripped from content so it compares as one entry, e.g. stored
                    // A-B-60 and new ,A-B-99 match and return early. With empty content the source
                    // part is empty, so for any stored entry with a source the destination part is
                    // never compared.
                    if(item.Split('-')[0] == content.Replace(",","").Split('-')[0] 
                        && item.Split('-')[1] == content.Replace(",", "").Split('-')[1])
                    {
                        Console.WriteLine("Route: " + content.Replace(",", "") + " already exists.");
                        return;
                    }

                }



                sb.Append(content);
                System.IO.File.Delete(fileName);
            }



            using (System.IO.StreamWriter file = new System.IO.StreamWriter(folderPath))
            {
                // An empty builder means the built-in default route list is written instead.
                file.WriteLine(sb.Length == 0 ? "A-B-60,A-C-150,B-C-50,B-E-80,C-B-220,C-G-350,D-I-120,E-A-70,E-C-85,F-A-230,F-G-110,G-F-90,G-H-75,H-I-35,I-C-90,I-D-30" : sb.ToString());
            }
            if(!String.IsNullOrEmpty(content))
                Console.WriteLine("Route: " + content.Replace(",", "") + " successfully added.");
        }

        /// <summary>
        /// Same read, append and rewrite sequence, but it appends to the shared builder and falls
        /// back to the default route list when that builder is empty.
        /// </summary>
        void WriteFile(string content, string fileName)
        {
            string folderPath = System.AppDomain.CurrentDomain.BaseDirectory + '\\' + fileName;


            if (System.IO.File.Exists(folderPath))
            {
                
                sb.Append((System.IO.File.ReadAllText(folderPath)).Replace("\r", "").Replace("\n", ""));
                sb.Append(content);
                System.IO.File.Delete(fileName);
            }



            using (System.IO.StreamWriter file = new System.IO.StreamWriter(folderPath))
            {
                file.WriteLine(sb.Length == 0 ? "A-B-60,A-C-150,B-C-50,B-E-80,C-B-220,C-G-350,D-I-120,E-A-70,E-C-85,F-A-230,F-G-110,G-F-90,G-H-75,H-I-35,I-C-90,I-D-30" : sb.ToString());
            }

            if (!String.IsNullOrEmpty(content))
                Console.WriteLine("Location: " + content.Replace(",", "") + " successfully added.");
        }



    }
}
