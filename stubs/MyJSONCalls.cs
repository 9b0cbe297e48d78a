// Stand-in for the analytics-log service (no server): keeps each logged event in a list and
// prints it.
using System.Collections.Generic;
using UnityEngine;

namespace AllInOneWordGame
{
    public class MyJSONCalls : Singleton<MyJSONCalls>
    {
        public bool updateFlag;
        public List<string> events = new List<string>();

        public void Start()
        {
            Debug.Log("Analytics: Start");
        }

        public void JSONCallLog(string eventName, string detail)
        {
            events.Add(eventName + ": " + detail);
            Debug.Log("Analytics: " + eventName + ": " + detail);
        }
    }
}
