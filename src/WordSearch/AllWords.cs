/*
 * Serializable level data: grid size and the list of hidden word placements.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AllInOneWordGame.WordSearch
{
    [System.Serializable]
    public class AllWords
    {
        public int rowCount, columnCount;
        public List<Word> allWordsList;
    }
}
