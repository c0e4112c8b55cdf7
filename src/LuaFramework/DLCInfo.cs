/*
 * Tracks the download state of one downloadable package: its size, the expected file count, the
 * files finished so far, and a queue of pending request names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LuaFramework
{
    public class DLCInfo
    {
        public string name;
        public double size;
        public int fileCount;
        public int finishedCount;
        public Queue<string> requestQueue = new Queue<string>();

        public float progress
        {

            get
            {
                // The 1f factor forces float division, so 3 of 4 files gives 0.75. With fileCount
                // 0 the result is NaN or infinity instead of an exception.
                return 1f * finishedCount / fileCount;
            }
        }
    }
}
