/*
 * Holds two fixed upper bounds, one for engine levels and one for basic levels.
 */
namespace App2
{
    internal class LevelLimits
    {
        public const int MaxEngineLevel = 10;
        public const int MaxBasicLevel = 9;
    }
}
