/*
 * Registers timelines in one static dictionary keyed by Key, so a later Binding with the same key
 * replaces the earlier entry. FindStoryBoard returns null for an unknown key, whereas
 * StopStoryBoard throws KeyNotFoundException for one.
 */
using System.Collections.Generic;

namespace AldaRix.GameEngine.SilverLight
{
    /// <summary>
    /// 动画板: 以标识(精灵名称)登记的正在运行的时间线
    /// </summary>
    public class StoryBoard
    {
        private static Dictionary<string, StoryBoard> storyBoards = new Dictionary<string, StoryBoard>();

        public StoryBoard(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }

        public object Tag { get; set; }

        /// <summary>
        /// 不带动作的时间线(精灵死亡时不移除)
        /// </summary>
        public bool NoAction { get; set; }

        /// <summary>
        /// 当前播放到的位置
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 登记并开始运行
        /// </summary>
        public void Binding()
        {
            storyBoards[Key] = this;
        }

        public static StoryBoard FindStoryBoard(string key)
        {
            StoryBoard storyBoard;
            storyBoards.TryGetValue(key, out storyBoard);
            return storyBoard;
        }

        public static bool ContainStoryBoard(string key)
        {
            return storyBoards.ContainsKey(key);
        }

        public static void RemoveStoryBoard(string key)
        {
            // Removing a key that is not registered does nothing.
            storyBoards.Remove(key);
        }

        /// <summary>
        /// 停止并移除时间线, stopIndex 小于0时停在当前位置, 返回停止的位置
        /// </summary>
        public static int StopStoryBoard(string key, int stopIndex)
        {
            StoryBoard storyBoard = storyBoards[key];
            if (stopIndex >= 0)
                storyBoard.Index = stopIndex;

            // The entry is removed before returning, so the same key cannot be stopped twice. For
            // example, Index 5 with stopIndex -1 returns 5, while stopIndex 2 returns 2.
            RemoveStoryBoard(key);
            return storyBoard.Index;
        }
    }
}
