/*
 * Answers itinerary queries over a Map by driving SearchEngine and a depth-first enumeration of
 * simple paths. ObjectiveOne chains direct-edge legs city by city, ObjectiveThree runs one
 * shortest-path search between the first two cities of the list, and PrintAllPaths prints every
 * simple route between the first and last cities, optionally filtered by total cost or edge count.
 * Itineraries arrive as comma-separated node names, and each method sets the map's StartNode and
 * EndNode before searching. The recursive helpers fill static lists that persist between calls;
 * PrintAllPaths clears fullEdgeList before its search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AirConnectionBuilder.Common;

namespace AirConnectionBuilder
{
    static class Algorithm
    {
        /// <summary>
        /// Filled by PrintAllPathsUtil with copies of vertex-number paths and kept across calls.
        /// </summary>
        public static List<List<int>> fullPathList = new List<List<int>>();
        /// <summary>
        /// Filled by PrintAllPathsUtilString with one edge list per route found, then read back by
        /// PrintAllPaths.
        /// </summary>
        public static List<List<Edge>> fullEdgeList = new List<List<Edge>>();

        /// <summary>
        /// This method is the user objective 1 
        /// System must be able to find itinerary cost that consists of chosen cities and return to the source, 
        /// and connections should be optimum for the given itinerary.
        /// TT(Travelling Time)~ COST
        /// </summary>
        /// <param name="FormMap">Map</param>
        /// <param name="itineraryList">Itenary Route</param>
        /// <param name="OutPath">OutPath_out_parameter</param>
        /// <param name="OutTotalCost">OutTotalCost_out_parameter</param>
        public static void ObjectiveOne(Map FormMap, string itineraryList, out string OutPath, out double? OutTotalCost)
        {
            // Any exception, such as a city name that is not found so FindIndex gives -1 and the
            // indexer throws, is caught below and turns into an empty path and a cost of 0.
            try
            {
                List<Node> listOfShotestPertialPath = new List<Node>();
                OutPath = string.Empty;
                OutTotalCost = 0.0;
                var SearchEngineStartNode = FormMap.StartNode = FormMap.Nodes[FormMap.Nodes.FindIndex(x => x.Name == itineraryList.Split(',')[0])];
                Node localendNode = FormMap.Nodes[FormMap.Nodes.FindIndex(x => x.Name == itineraryList.Split(',')[itineraryList.Split(',').Length - 1])];
                FormMap.StartNode = FormMap.Nodes[FormMap.Nodes.FindIndex(x => x.Name == SearchEngineStartNode.Name)];
                // The list holds copies of name and cost, so later searches that overwrite
                // MinCostToStart on the map's nodes do not change collected values; the first city
                // enters at cost 0.
                listOfShotestPertialPath.Add(new Node { Name = FormMap.StartNode.Name, MinCostToStart = 0 });
                foreach (string val in itineraryList.Split(','))
                {

                    List<Node> listOfshortestPath = new List<Node>();
                    // Skips the first city so the first leg runs from it to the second city; the
                    // skip applies only while the map has no EndNode yet.
                    if (val == SearchEngineStartNode.Name && FormMap.EndNode == null)
                        continue;

                    FormMap.EndNode = FormMap.Nodes[FormMap.Nodes.FindIndex(x => x.Name == val)];
                    var searchEngine = new SearchEngine(FormMap);
                    // Each leg uses a new SearchEngine on the same map, so all legs share node
                    // state.
                    listOfshortestPath = searchEngine.GetDirectPath();
                    // Fewer than two nodes means the current start has no edge to this city; the
                    // whole itinerary fails, and the message survives because the cleared list
                    // skips the join below.
                    if (listOfshortestPath.Count < 2)
                    {
                        listOfShotestPertialPath.Clear();
                        OutPath = "No such itinerary found!";
                        break;
                    }
                    foreach (Node itemx in listOfshortestPath)
                    {
                        // The current start is already in the list from the previous leg, so only
                        // the city reached is appended, carrying the leg's edge cost as its
                        // MinCostToStart.
                        if (itemx.Name != FormMap.StartNode.Name)
                            listOfShotestPertialPath.Add(new Node { Name = itemx.Name, MinCostToStart = itemx.MinCostToStart });
                    }
                    // The city just reached becomes the start of the next leg.
                    FormMap.StartNode = FormMap.EndNode;
                }
                if (listOfShotestPertialPath.Count > 0)
                {
                    OutPath = String.Join("-", listOfShotestPertialPath.Select(x => x.Name));
                    // Adds up the leg costs: for A,B,C with edges A-B 5 and B-C 3 the path is
                    // A-B-C and the cost is 0+5+3 = 8.
                    OutTotalCost = listOfShotestPertialPath.Sum(x => x.MinCostToStart);
                }
              
            }
            catch (Exception)
            {
                OutPath = string.Empty;
                OutTotalCost = 0.0;
            }
        }

        /// <summary>
        ///This method for objective 3
        ///System must be able to find itinerary cost that consists of chosen cities and return to the source, 
        ///and connections should form smallest path (CC~COST).
        /// CC(Connection Cost)
        /// Works for Return/One-way trip
        /// </summary>
        /// <param name="FormMap">Map</param>
        /// <param name="itineraryList">itineraryList</param>
        /// <param name="OutPath">OutPath_out_parameter</param>
        /// <param name="OutTotalCost">OutTotalCost_out_parameter</param>
        public static void ObjectiveThree(Map FormMap, string itineraryList, out string OutPath, out double? OutTotalCost, bool IsReturn = false)
        {
            try
            {
                // For a return trip the first city moves to the end, so A,B,C becomes B,C,A. With
                // a single city ShiftElement leaves the string empty, so the lookups below throw
                // and the catch returns empty results.
                if (IsReturn)
                {
                    ShiftElement(itineraryList.Split(','), 0, itineraryList.Split(',').Count() - 1, out itineraryList);
                }
                List<Node> listOfShotestPertialPath = new List<Node>();
                OutPath = string.Empty;
                OutTotalCost = 0.0;
                List<Node> listOfshortestPath = new List<Node>();
                // Only the first two cities of the list are used, as start and end.
                FormMap.StartNode = FormMap.Nodes[FormMap.Nodes.FindIndex(x => x.Name == itineraryList.Split(',')[0])];
                FormMap.EndNode = FormMap.Nodes[FormMap.Nodes.FindIndex(x => x.Name == itineraryList.Split(',')[1])];
                listOfShotestPertialPath.Add(FormMap.StartNode);
                double? SumOfStartToStartNode = 0.0;
                // When start and end are the same city, the cheapest outgoing connection is taken
                // first and its cost kept aside, and the search then runs from that neighbour back
                // to the city; a city with no connections makes First throw into the catch.
                if (FormMap.StartNode == FormMap.EndNode)
                {
                    SumOfStartToStartNode = FormMap.StartNode.Connections.OrderBy(x => x.Cost).Select(x => x).First().Cost;
                    FormMap.StartNode = FormMap.StartNode.Connections.OrderBy(x => x.Cost).Select(x => x.ConnectedNode).First();
                    listOfShotestPertialPath.Add(FormMap.StartNode);
                }
                var searchEngine = new SearchEngine(FormMap);
                // GetShortestPath returns Start first and End last, each carrying its
                // MinCostToStart from this search.
                listOfshortestPath = searchEngine.GetShortestPath();
                foreach (Node item in listOfshortestPath)
                {
                    // The search's start is skipped because the list already holds it, either as
                    // the original start or as the neighbour added above.
                    if (item.Name != FormMap.StartNode.Name)
                        listOfShotestPertialPath.Add(new Node { Name = item.Name, MinCostToStart = item.MinCostToStart });
                }
                if (listOfShotestPertialPath.Count > 0)
                {
                    OutPath = String.Join("-", listOfShotestPertialPath.Select(x => x.Name));
                    // The last node's MinCostToStart is the cost of the whole search, plus the
                    // first hop when start and end matched; a hop of 2 and a search cost of 7 give
                    // 9.
                    OutTotalCost = listOfShotestPertialPath[listOfShotestPertialPath.Count - 1].MinCostToStart + SumOfStartToStartNode;
                }

            }
            catch (Exception)
            {
                OutPath = string.Empty;
                OutTotalCost = 0.0;
            }
        }

        /// <summary>
        /// Moves the element at oldIndex to newIndex in place, shifting those between by one, and
        /// joins the result with commas. Moving index 2 to 0 in A,B,C copies A,B one place right to
        /// get A,A,B, then writes C to give C,A,B.
        /// </summary>
        public static void ShiftElement<T>(this T[] array, int oldIndex, int newIndex, out string newString)
        {
            newString = string.Empty;
            // Equal indexes return before the join, so newString is left empty instead of holding
            // the unchanged list.
            if (oldIndex == newIndex)
            {
                return; // This is Regular scenario
            }
            T tmp = array[oldIndex];
            if (newIndex < oldIndex)
            {
                Array.Copy(array, newIndex, array, newIndex + 1, oldIndex - newIndex);
            }
            else
            {
                Array.Copy(array, oldIndex + 1, array, oldIndex, newIndex - oldIndex);
            }
            array[newIndex] = tmp;
            newString = String.Join(",", array);
        }

        /// <summary>
        /// This method for objective 4 and 5  
        /// To display all itinerary with total and connection cost
        /// Also based on user filter option, user can limit the itineraries by maximum cost or by number of connections
        /// This works for Return/OneWay Trip 
        /// </summary>
         /// <param name="FormMap">Map</param>
        /// <param name="itineraryList">ItineraryList</param>
        /// <param name="filterOption">filterOption</param>
        /// <param name="filterValue">filterValue</param>
        public static void PrintAllPaths(Map FormMap, string itineraryList, string filterOption, double filterValue)
        {
            // The length is the character count of Program.availableNodes without commas, and the
            // recursion indexes this array by each node's position in FormMap.Nodes, so that count
            // must reach the number of nodes.
            bool[] isVisited = new bool[Program.availableNodes.Replace(",", "").Length];
            fullEdgeList.Clear();
            var SearchEngineStartNode = FormMap.StartNode = FormMap.Nodes.Find(x => x.Name == itineraryList.Split(',')[0]);
            Node SearchEngineEndNode = FormMap.Nodes.Find(x => x.Name == itineraryList.Split(',')[itineraryList.Split(',').Length - 1]);
            List<Edge> localPathList = new List<Edge>();
            // Find returns null for an unknown name; then no search runs, fullEdgeList stays empty
            // and the not-found line is printed.
            if (SearchEngineStartNode != null && SearchEngineEndNode != null)
                PrintAllPathsUtilString(FormMap, SearchEngineStartNode.Name, SearchEngineEndNode.Name, isVisited, localPathList);
            StringBuilder sbFullItinenaryDetails = new StringBuilder();
            double totalCost = 0.0;
            bool isItineraryFound = false;
            Console.WriteLine("#### Possible all itinerary are showing below : - ######");
            foreach (List<Edge> fullEDge in fullEdgeList)
            {
                sbFullItinenaryDetails.Clear();
                totalCost = 0.0;
                // Option 1 drops routes whose edge costs add up to more than filterValue. Option 2
                // keeps routes with at most filterValue - 1 edges, that is at most filterValue
                // cities counting the start: with 3, a two-edge route stays and a three-edge route
                // is dropped. Any other option prints every route.
                switch (filterOption)
                {
                    case "1":
                        if (fullEDge.Sum(x => x.Cost) > filterValue)
                            continue;
                        break;
                    case "2":
                        if (fullEDge.Count > Convert.ToInt16(filterValue) - 1)
                            continue;
                        break;
                }
                // Each route prints as the start and then every edge's target, each followed by an
                // arrow; when the first and last cities match, the search records one empty route,
                // printed as the start alone with cost 0.
                sbFullItinenaryDetails.Append(SearchEngineStartNode?.ToString() + "->");
                foreach (Edge val in fullEDge)
                {
                    sbFullItinenaryDetails.Append(val.ConnectedNode?.ToString() + "->");
                    totalCost += val.Cost;
                }
                Console.WriteLine("#### Your itinerary Details :: Route =>" + sbFullItinenaryDetails.ToString() + "\t Total Cost:" + totalCost.ToString());
                isItineraryFound = true;
            }

            if (!isItineraryFound)
                Console.WriteLine("#### Your itinerary Details :: Route => No such itinerary found based on your request!!.");
        }

        //recursive function to print all possible path from src to dst for adjascency list representation of graph
        private static void PrintAllPathsUtil(Map FormMap, int u, int d, bool[] isVisited, List<int> localPathList)
        {
            // base case
            isVisited[u] = true;

            //if we arrive at destination, add local path list into full path list
            if (u.Equals(d))
            {
                // The list is copied because localPathList keeps changing as the recursion
                // backtracks; stored paths hold the vertices after the source, not the source
                // itself.
                fullPathList.Add(new List<int>(localPathList));

                // backtrack
                isVisited[u] = false;
            }
            else // otherwise do for every adjacent vertex of u
            {
                // Map.adjList is indexed by vertex number and gives the neighbours of u.
                foreach (int a in Map.adjList[u])
                {
                    if (!isVisited[a])
                    {
                        localPathList.Add(a);
                        PrintAllPathsUtil(FormMap, a, d, isVisited, localPathList);
                        // Remove drops the first match; because visited vertices are skipped, a
                        // vertex occurs only once in a path, so this removes the one just added.
                        localPathList.Remove(a);
                    }
                }

                // backtrack
                isVisited[u] = false;
            }
        }

        /// <summary>
        /// Runs the same depth-first search as PrintAllPathsUtil but keyed by node names and
        /// collecting edges, with each node's isVisited slot at its index in FormMap.Nodes.
        /// Clearing a node's flag on the way out lets other branches pass through it, so every
        /// simple path from u to d is found, and their number can grow exponentially with the
        /// graph.
        /// </summary>
        private static void PrintAllPathsUtilString(Map FormMap, string u, string d, bool[] isVisited, List<Edge> localPathList)
        {
            // base case
            isVisited[FormMap.Nodes.FindIndex(x => x.Name == u)] = true;

            //if we arrive at destination, add local path list into full path list
            if (u.Equals(d))
            {
                // Copied for the same reason as in PrintAllPathsUtil: the working list is trimmed
                // as calls return.
                fullEdgeList.Add(new List<Edge>(localPathList));

                // backtrack
                isVisited[FormMap.Nodes.FindIndex(x => x.Name == u)] = false;
            }
            else // otherwise do for every adjacent vertex of u
            {
                // Connections are tried in their stored order, which sets the order in which
                // routes are printed.
                foreach (Edge cnn in FormMap.Nodes[FormMap.Nodes.FindIndex(x => x.Name == u)].Connections)
                {
                    if (!isVisited[FormMap.Nodes.FindIndex(x => x.Name == cnn.ConnectedNode.Name)])
                    {
                        localPathList.Add(cnn);
                        PrintAllPathsUtilString(FormMap, cnn.ConnectedNode.Name, d, isVisited, localPathList);
                        // Each edge in a route leads to a different unvisited node, so it occurs
                        // only once and Remove takes out the one just added.
                        localPathList.Remove(cnn);
                    }
                }
                // backtrack
                isVisited[FormMap.Nodes.FindIndex(x => x.Name == u)] = false;
            }
        }
    }
}
