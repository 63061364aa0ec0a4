/*
 * Builds an in-memory route graph from a comma-separated list of location names and the route
 * entries stored in RouteMaster.txt. Load numbers the locations in list order and parses each
 * SOURCE-DESTINATION-COST entry. It then records every location's outgoing routes twice: as Id
 * indexes in the static adjacency array, and as cost-sorted Edge objects in the node's
 * Connections. The static adjList is replaced on each Load, so it holds only the most recently
 * loaded map.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AirConnectionBuilder.Common
{
    public class Map
    {
        public Node StartNode { get; set; }
        public Node EndNode { get; set; }
        public List<Node> Nodes { get; set; } = new List<Node>();

        /// <summary>
        /// Scratch holder reused for each Branch created in Load; each created instance is also
        /// kept in the local branch list.
        /// </summary>
        static Branch branch;
        /// <summary>
        /// Indexed by node Id; entry u lists the Ids of u's route destinations, one per matching
        /// route entry, so a repeated entry repeats the Id.
        /// </summary>
        public static List<int>[] adjList;

        public static Map Load(string nodes)
        {
            var map = new Map();
            List<Branch> branchs = new List<Branch>();
            List<Tuple<string, string, double>> routes = new List<Tuple<string, string, double>>();

            // One slot per comma-separated name; an empty input still yields one slot, for an
            // empty name.
            adjList = new List<int>[nodes.Split(',').Count()];

            int countLoop = 0;

            #region Insert Nodes
            foreach (var node in nodes.Split(','))
            {
                var newNode = new Node();
                newNode.Id = countLoop;
                newNode.Name = node;
                map.Nodes.Add(newNode);
                adjList[countLoop] = new List<int>();
                countLoop++;
            }
            #endregion

            // Each entry must split on '-' into at least three parts with a numeric third part, or
            // the parsing below throws; line breaks are removed first so the file may span lines.
            var allConnection = (System.IO.File.ReadAllText(Program.folderPath + "\\RouteMaster.txt")).Replace("\r", "").Replace("\n", "");
            foreach (var connection in allConnection.Split(','))
            {
                routes.Add(new Tuple<string, string, double>(connection.Split('-')[0], connection.Split('-')[1], Convert.ToDouble(connection.Split('-')[2])));
            }
            countLoop = 0;
            #region Link Nodes
            foreach (var node in map.Nodes)
            {
                branchs.Clear();
                // Routes leaving this node whose destination is not in the supplied list are
                // dropped, e.g. with nodes A,B an entry A-C-150 links nothing.
                var nodeRoutes = routes.Where(x => x.Item1 == node.Name && map.Nodes.Exists(n => n.Name == x.Item2));


                foreach (var route in nodeRoutes)
                {

                    branch = new Branch();
                    branch.BranchName = route.Item2;
                    branch.Cost = route.Item3;
                    branchs.Add(branch);

                    // countLoop follows the position in map.Nodes, which equals the Id assigned
                    // above, so the first lookup yields this node's own Id.
                    addEdge((from t1 in map.Nodes
                             where t1.Id == countLoop
                             select t1.Id).First(),
                        (from t1 in map.Nodes
                         where t1.Name == route.Item2
                         select t1.Id).First()
                        );
                }

                node.ConnectClosestNodes(map.Nodes, branchs);

                countLoop++;

            }
            #endregion




            return map;
        }

        public static void addEdge(int u, int v)
        {
            adjList[u].Add(v);
        }
    }

    public class Node
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<Edge> Connections { get; set; } = new List<Edge>();

        public double? MinCostToStart { get; set; }
        public Node NearestToStart { get; set; }
        public bool Visited { get; set; }

        public double StraightLineDistanceToEnd { get; set; }

        /// <summary>
        /// Turns the branches into Edges: a route back to this node is skipped, the first cost wins
        /// when a destination repeats, and edges are added in ascending cost, e.g. B at 60 before C
        /// at 150.
        /// </summary>
        internal void ConnectClosestNodes(List<Node> nodes, List<Branch> branching)
        {
            List<Edge> all = new List<Edge>();
            int countLoop = 0;
            foreach (var node in nodes)
            {

                if (node.Id == this.Id) continue;

                if (branching.Exists(x => x.BranchName == node.Name))
                {
                    all.Add(new Edge
                    {
                        ConnectedNode = node,
                        Cost = (from t1 in branching
                                where t1.BranchName == node.Name
                                select t1.Cost).First()
                    });
                }
                
            }

            all = all.OrderBy(x => x.Cost).ToList();
            countLoop = 0;
            foreach (var node in all)
            {
                if (!this.Connections.Any(c => c.ConnectedNode == node.ConnectedNode))
                    this.Connections.Add(node);
                countLoop++;
                if (countLoop == branching.Count)
                    return;
            }
        }

        public override string ToString()
        {
            return Name;
        }


    }

    public class Edge
    {
        public double Cost { get; set; }
        public Node ConnectedNode { get; set; }

        public override string ToString()
        {
            return $"-> " + ConnectedNode.ToString();
        }
    }

    public class Branch
    {
        public string BranchName { get; set; }
        public double Cost { get; set; }

    }
}
