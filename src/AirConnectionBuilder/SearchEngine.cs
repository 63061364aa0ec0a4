/*
 * Runs Dijkstra-style searches over a Map's nodes from its StartNode toward its EndNode, storing
 * each node's best cost and predecessor on the Node objects themselves. GetShortestPath explores
 * every node reachable from Start and then walks predecessor links back from End, while
 * GetDirectPath follows only edges that lead straight to End. Both searches write MinCostToStart,
 * NearestToStart and Visited into the shared nodes and reset only Start's cost, so values left by
 * an earlier search on the same Map stay in place.
 */
using AirConnectionBuilder.Common;
using System.Collections.Generic;
using System.Linq;
using System;

namespace AirConnectionBuilder
{
    public class SearchEngine
    {
        public Map Map { get; set; }
        public Node Start { get; set; }
        public Node End { get; set; }

        /// <summary>
        /// Counts the passes of the last search's loop, one per node taken off the active list.
        /// </summary>
        public int NodeVisits { get; private set; }

        /// <summary>
        /// Start and End are read from the map once, here, so changing the map's StartNode or
        /// EndNode later does not move them.
        /// </summary>
        public SearchEngine(Map map)
        {
            Map = map;
            End = map.EndNode;
            Start = map.StartNode;
        }

        public List<Node> GetDirectPath()
        {
            return DijkstraDirectSearch();
        }

        public List<Node> GetShortestPath()
        {
            // The full search runs first because BuildShortestPath needs End present in the
            // visited list, with its NearestToStart chain filled in.
            List<Node> visitedList = DijkstraShortestSearch();
            visitedList = BuildShortestPath(visitedList, End);
            return visitedList;
        }

        /// <summary>
        /// Walks NearestToStart links from endNode back toward Start, collecting nodes end-first
        /// and reversing at the end. For Start-&gt;A-&gt;End it adds End, then A, stops once Start
        /// is reached, appends Start and returns Start, A, End. First throws if endNode is not in
        /// list.
        /// </summary>
        private List<Node> BuildShortestPath(List<Node> list, Node endNode)
        {
            Node node = null;

            List<Node> shortestPath = new List<Node>();
            list.OrderBy(x => x.MinCostToStart);
            //Find the end node path with smallest cost
            do
            {
                node = list.Where(x => x == endNode).Select(x => x).First();
                // A node is added unless one named like its predecessor is already collected; in
                // that case the collected one is replaced only when its cost is higher and both
                // costs are non-null.
                if (!shortestPath.Exists(x => x.Name == node.NearestToStart.Name))
                {
                    shortestPath.Add(node);
                }
                else
                {
                    var existingNodeTotalCost = shortestPath.Where(x => x.Name == node.NearestToStart.Name).Select(x => x.MinCostToStart).First();
                    var newNodeTotalCost = node.MinCostToStart;
                    if (existingNodeTotalCost > newNodeTotalCost && existingNodeTotalCost != null && newNodeTotalCost != null)
                    {
                        shortestPath.Remove(shortestPath.Where(x => x.Name == node.NearestToStart.Name).First());
                        shortestPath.Add(node);
                    }
                }
                // Steps to the predecessor; the loop ends when that predecessor has no link of its
                // own, and that node is appended after the loop.
                endNode = node.NearestToStart;
            } while (endNode.NearestToStart != null);
            shortestPath.Add(endNode);

            shortestPath.Reverse();
            return shortestPath;
        }

        /// <summary>
        /// Keeps a list of reached but unsettled nodes, re-sorted by cost on each pass, and settles
        /// the cheapest one, so each pass costs a sort of the active set.
        /// </summary>
        private List<Node> DijkstraShortestSearch()
        {
            List<Node> visitedList = new List<Node>();

            NodeVisits = 0;
            Start.MinCostToStart = 0;

            List<Node> activeNodes = new List<Node>();
            activeNodes.Add(Start);

            do
            {
                NodeVisits++;
                // Each node gets a cost before it is added to the active list, so .Value never
                // meets null here.
                activeNodes = activeNodes.OrderBy(x => x.MinCostToStart.Value).ToList(); //iterate & sort the rest of the queue
                Node localNode = activeNodes.First();
                bool isEndFound = activeNodes.Exists(x => x.Name == End.Name);
                activeNodes.Remove(localNode);

                foreach (Edge edge in localNode.Connections.OrderBy(x => x.Cost))
                {
                    Node childNode = edge.ConnectedNode;

                    // Settled nodes already hold their final cost and are not relaxed again.
                    if (childNode.Visited)
                        continue;

                    // A null cost means the node has not been reached yet. Example: local cost 3
                    // and edge cost 2 against a child cost of 7 give the child cost 5, with local
                    // as its predecessor.
                    if (childNode.MinCostToStart == null || (localNode.MinCostToStart + edge.Cost) < childNode.MinCostToStart)
                    {
                        childNode.MinCostToStart = localNode.MinCostToStart + edge.Cost;
                        childNode.NearestToStart = localNode;

                        // The Contains check keeps a queued node from being listed twice when its
                        // cost drops again.
                        if (!activeNodes.Contains(childNode))
                            activeNodes.Add(childNode);
                    }
                    else
                    {
                        if (visitedList.Exists(x => x.Name == childNode.Name))
                            visitedList.Remove(childNode);
                    }
                }

                localNode.Visited = true;
                visitedList.Add(localNode);
            } while (activeNodes.Any());

            return visitedList;
        }

        /// <summary>
        /// From Start only edges whose target is End are followed, so when Start has one, End is
        /// queued and settled next; a caller can treat a result shorter than two nodes as no direct
        /// connection. Visited is not checked here.
        /// </summary>
        private List<Node> DijkstraDirectSearch()
        {
            List<Node> visitedList = new List<Node>();

            NodeVisits = 0;
            Start.MinCostToStart = 0;

            List<Node> activeNodes = new List<Node>();
            activeNodes.Add(Start);

            do
            {
                NodeVisits++;
                activeNodes = activeNodes.OrderBy(x => x.MinCostToStart.Value).ToList(); //iterate & sort the rest of the queue
                Node localNode = activeNodes.First();
                bool isEndFound = localNode.Connections.Exists(x => x.ConnectedNode == End);
                activeNodes.Remove(localNode);

                foreach (Edge edge in localNode.Connections.Where(x => x.ConnectedNode== End))
                {
                    Node childNode = edge.ConnectedNode;
                    // The cost is overwritten rather than compared, so with several edges to End
                    // the last one enumerated sets it.
                    childNode.MinCostToStart = localNode.MinCostToStart + edge.Cost;
                    childNode.NearestToStart = localNode;

                    if (!activeNodes.Contains(childNode))
                        activeNodes.Add(childNode);
                }
                localNode.Visited = true;
                visitedList.Add(localNode);
            } while (activeNodes.Any());

            return visitedList;
        }
    }
}
