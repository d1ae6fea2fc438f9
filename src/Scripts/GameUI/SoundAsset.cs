namespace Com.Quavovel.Bowling.Sound
{
    // Names of the sounds that AudioManager.PlayOneShotSound plays.
    public static class SoundAsset
    {
        public enum SoundNames
        {
            ButtonClick
        }
    }
}
