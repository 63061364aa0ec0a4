using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace AirConnectionBuilder.Tests
{
    // Drives the program as its user does: typed lines into Main, assertions on what it prints.
    // All tests share the program's data files, so they stay in this one class and never run in parallel.
    public class ProgramTests
    {
        static readonly string NodeMasterPath = AppDomain.CurrentDomain.BaseDirectory + '\\' + "NodeMaster.txt";
        static readonly string RouteMasterPath = AppDomain.CurrentDomain.BaseDirectory + '\\' + "RouteMaster.txt";

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every one. File.Delete
        /// does nothing when the file is missing.
        /// </summary>
        public ProgramTests()
        {
            // Start each test from the built-in default locations and routes.
            File.Delete(NodeMasterPath);
            File.Delete(RouteMasterPath);
        }

        // Types the lines into the program; the last one must not be "0", so that the program exits.
        static string[] Run(params string[] lines)
        {
            TextReader oldIn = Console.In;
            TextWriter oldOut = Console.Out;
            var output = new StringWriter();
            try
            {
                // Each typed line ends in "\n", the last one too, so that every one is read as a
                // whole line.
                Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
                Console.SetOut(output);
                // Main runs in this process with no arguments. An exception from it arrives
                // wrapped in a TargetInvocationException.
                Assembly.Load("AirConnectionBuilder").EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                // Restored even when Main throws, so that later tests get the real console back.
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
            }
            // One part for each job typed, and a last one for the exit.
            return output.ToString().Split("Thank you for using our application.");
        }

        [Fact]
        public void MainMenu_RefusesWrongKeyword_GoesBackOnZero_ExitsOnOtherKey()
        {
            string[] jobs = Run("9", "1", "0", "2", "0", "2", "1", "A", "B", "N", "0", "2", "1", "A", "B", "N", "x");

            Assert.Equal(3, jobs.Length);
            Assert.Contains("=====> Wrong Keyword <=====", jobs[0]);
            Assert.Contains("################ Master Data Entry ####", jobs[0]);
            // Initial menu, after "9", after "1" "0" and after "2" "0".
            Assert.Equal(4, jobs[0].Split("MAIN MENU").Length - 1);
            // "0" after the job goes back to the main menu; "x" after the next one exits.
            Assert.Contains("MAIN MENU", jobs[1]);
            Assert.DoesNotContain("MAIN MENU", jobs[2]);
        }

        [Fact]
        public void NewDestination_AddsConfirmedLocation_RefusesExistingOne()
        {
            string[] jobs = Run("1", "1", "A", "JK", "Y", "Y", "K", "N", "N", "x");

            Assert.Contains("Location: A is already exists.", jobs[0]);
            Assert.Contains("Location: JK successfully added.", jobs[0]);
            Assert.DoesNotContain("Location: K successfully added.", jobs[0]);

            // JK is saved for the next start; K, not confirmed with "Y", is not; J, a part of JK, is new.
            jobs = Run("1", "1", "J", "N", "N", "x");
            Assert.Contains("### Available Location : A,B,C,D,E,F,G,H,I,JK ###", jobs[0]);
            Assert.DoesNotContain("Location: J is already exists.", jobs[0]);
        }

        [Fact]
        public void RouteConfiguration_AddsNewRoute_RefusesUnknownLocationBadCostAndExistingRoute()
        {
            string[] jobs = Run("1", "1", "JK", "Y", "N", "0",
                "1", "2", "A", "Z", "A", "J", "A", "JK", "abc", "A", "JK", "10", "Y", "Y", "JK", "I", "5", "Y", "Y", "A", "B", "5", "Y", "N", "0",
                "2", "3", "A", "I", "x");

            Assert.Contains("Location: Z not available.", jobs[1]);
            Assert.Contains("Location: J not available.", jobs[1]);
            // The typed amount is echoed upper-cased, so "abc" shows up as "ABC".
            Assert.Contains("Location: ABC not a vaild amount.", jobs[1]);
            Assert.Contains("Route: A-JK-10 successfully added.", jobs[1]);
            Assert.Contains("Route: JK-I-5 successfully added.", jobs[1]);
            Assert.Contains("Route: A-B-5 already exists.", jobs[1]);
            // The new routes are searched: the cheapest way to I now goes through JK.
            Assert.Contains("Route => A-JK-I\t Total Cost:15", jobs[2]);
        }

        [Fact]
        public void ObjectiveOne_JoinsDirectConnectionsThroughViaStops_ReportsNoItineraryWithoutOne()
        {
            string[] jobs = Run("2", "1", "A", "B", "Y", "E", "Y", "C", "N", "0", "2", "1", "A", "G", "N", "x");

            Assert.Contains("Route => A-B-E-C\t Total Cost:225", jobs[0]);
            Assert.Contains("Route => No such itinerary found!\t Total Cost:0", jobs[1]);

            // Data files written by hand: a route to a location that is not in the list is left out.
            File.WriteAllText(NodeMasterPath, "A,BB,C");
            File.WriteAllText(RouteMasterPath, "A-BB-60,BB-C-50,BB-X-10");
            jobs = Run("2", "1", "A", "BB", "Y", "C", "N", "x");
            // 60 + 50 = 110. BB-X-10 is dropped because X is not in the location list.
            Assert.Contains("Route => A-BB-C\t Total Cost:110", jobs[0]);
        }

        [Fact]
        public void ObjectiveTwo_ListsEveryItinerary_FiltersByPriceOrConnections()
        {
            // "4" is a wrong keyword before "3". "600", "5" and "100" are the limits for the price
            // and connection filters.
            string[] jobs = Run("2", "2", "A", "I", "4", "3", "0",
                "2", "2", "A", "I", "1", "600", "0",
                "2", "2", "A", "I", "2", "5", "0",
                "2", "2", "A", "I", "1", "100", "0",
                "2", "2", "A", "Z", "3", "x");

            string cheapest = "Route =>A->B->C->G->H->I->\t Total Cost:570";
            string longest = "Route =>A->B->E->C->G->H->I->\t Total Cost:685";
            string fewest = "Route =>A->C->G->H->I->\t Total Cost:610";
            Assert.Contains("=====> Wrong Keyword <=====", jobs[0]);
            Assert.Contains(cheapest, jobs[0]);
            Assert.Contains(longest, jobs[0]);
            Assert.Contains(fewest, jobs[0]);

            // Only 570 is within 600; 610 and 685 are above it.
            Assert.Contains(cheapest, jobs[1]);
            Assert.DoesNotContain(longest, jobs[1]);
            Assert.DoesNotContain(fewest, jobs[1]);

            // Only this route, with five locations, passes the limit of 5.
            Assert.Contains(fewest, jobs[2]);
            Assert.DoesNotContain(cheapest, jobs[2]);
            Assert.DoesNotContain(longest, jobs[2]);

            // 100 is below the cost of every itinerary.
            Assert.Contains("No such itinerary found based on your request!!.", jobs[3]);
            // Z is not a location, so nothing is listed.
            Assert.Contains("No such itinerary found based on your request!!.", jobs[4]);
        }

        [Fact]
        public void ObjectiveThree_FindsCheapestItineraryAndCheapestReturn()
        {
            string[] jobs = Run("2", "3", "A", "G", "0", "2", "3", "A", "D", "0", "2", "3", "AB", "G", "x");

            Assert.Contains("Cheapest itinerary Details :: Route => A-B-C-G\t Total Cost:460", jobs[0]);
            Assert.Contains("Cheapest Return itinerary Details :: Route => G-F-A\t Total Cost:320", jobs[0]);
            Assert.Contains("Cheapest itinerary Details :: Route => A-B-C-G-H-I-D\t Total Cost:600", jobs[1]);
            Assert.Contains("Cheapest Return itinerary Details :: Route => D-I-C-B-E-A\t Total Cost:580", jobs[1]);
            // AB is no location, and not A.
            Assert.Contains("Cheapest itinerary Details :: Route => \t Total Cost:0", jobs[2]);
        }
    }
}
