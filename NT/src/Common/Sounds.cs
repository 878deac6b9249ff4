/*
 * Finds wave files under the sounds folder, lists them in combo boxes and plays the one chosen in
 * settings for an event. Scan fills the shared Available list, and Populate, GetSoundByName and
 * the typed Play all read from it, so Scan has to run before them. Settings store a sound by its
 * file name without extension, which GetSoundByName matches back to a Sound. Playback runs on a
 * thread-pool task, so loading the file stays off the caller's thread.
 */
using Velberex;
using NT.Common;
using Velberex.Windows.Forms.Controls.Metro;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Media;
using System.Threading.Tasks;

namespace NT.Common;

public enum SoundType
{
    None,
    WakeDetected,
    PingDetected
}

internal static class Sounds
{
    internal static List<Sound> Available { get; } = new();

    internal static void Scan()
    {
        string[] files;
        try
        {
            files = Directory.GetFiles(Program.App.Paths.Sounds, "*.wav", SearchOption.AllDirectories);
        }
        catch (Exception e)
        {
            // If the folder is missing or unreadable, the error is logged and Available stays as
            // it was.
            Program.App.Log.Write($"Couldn't scan for available sounds: {e.Message}. Path: {Program.App.Paths.Sounds}", LogSeverity.Error);
            return;
        }

        if (files is null || files.Length == 0)
        {
            Program.App.Log.Write("Didn't find any available sounds.");
            return;
        }

        // Available is not cleared first, so each call appends to what earlier calls found.
        foreach (string file in files)
        {
            if (!file.Populated())
                continue;

            var sound = new Sound(file);
            if (sound.Path is not null)
            {
                //don't include very small files (likely empty)
                if (sound.Path.Value.Size < 4)
                    continue;
            }

            // Files of 4 to 9 bytes are still added here, but Populate and Play leave them out
            // because IsValid requires at least 10 bytes.
            Available.Add(sound);
        }
    }

    #region Populate

    internal static void Populate(MetroComboBox comboBox)
    {
        using (comboBox.EditingLock())
        {
            // The first item has no Data and stands for no sound selected.
            comboBox.Items.Add(new ComboBoxExItem { Text = "<no sound>" });
            foreach (Sound sound in Available)
            {
                if (sound.IsValid)
                {
                    comboBox.Items.Add(new ComboBoxExItem { Text = sound.Path.Value.NameWithoutExtension, Data = sound });
                }
            }
        }
    }

    #endregion

    #region GetSoundByName

    internal static Sound GetSoundByName(string name)
    {
        foreach (Sound sound in Available)
        {
            if (sound.Path is null)
                continue;

            // Matching is case-insensitive and the first hit wins; for example, a setting of
            // "Chime" finds chime.wav.
            if (string.Equals(sound.Name, name, StringComparison.InvariantCultureIgnoreCase))
                return sound;
        }

        return null;
    }

    #endregion

    #region Play

    internal static async void Play(SoundType type)
    {
        if (type == SoundType.None)
            return;

        Sound sound = null;
        // A type whose setting is empty, or whose name matches no sound, plays nothing.
        if (type == SoundType.WakeDetected && Program.App.Settings.Interface.SoundForWakeDetected.Populated())
            sound = GetSoundByName(Program.App.Settings.Interface.SoundForWakeDetected);
        else if (type == SoundType.PingDetected && Program.App.Settings.Interface.SoundForPingDetected.Populated())
            sound = GetSoundByName(Program.App.Settings.Interface.SoundForPingDetected);

        if (sound is not null)
            await Task.Run(() => sound.Play());
    }

    internal static async Task Play(string path)
    {
        if (!await path.ExistsOnDiskAsync())
            return;

        // Exceptions are swallowed, so the returned task completes normally whether or not the
        // sound played.
        try
        {
            var sound = new Sound(path);
            if (sound is not null)
                await Task.Run(() => sound.Play());
        }
        catch (Exception)
        { }
    }

    #endregion
}

[DebuggerDisplay("Name: {Name}, Path: {Path}")]
internal class Sound
{
    public Sound(FileRef path)
    {
        Path = path;
    }

    public Sound()
    {
    }

    #region Path

    private FileRef? path;

    public FileRef? Path
    {
        get => path;
        private set
        {
            path = value;
            // Name follows every change of Path; for example, sounds/bell.wav gives bell, and a
            // null path gives null.
            Name = System.IO.Path.GetFileNameWithoutExtension(path.HasValue ? (string)path.Value : null);
        }
    }

    #endregion

    #region Name get;

    public string Name { get; private set; }

    #endregion

    #region IsValid

    /// <summary>
    /// The attribute lets callers use Path.Value without a null warning once IsValid is true.
    /// </summary>
    [MemberNotNullWhen(true, nameof(Path))]
    public bool IsValid
    {
        [MemberNotNullWhen(true, nameof(Path))]
        get
        {
            if (Path is null)
                return false;

            return Path.Value.Size >= 10;
        }
    }

    #endregion

    #region Play

    public bool Play()
    {
        if (!IsValid)
            return false;

        try
        {
            // SoundPlayer.Play loads the file and returns once playback starts, so true means
            // playback started, not that it finished.
            SoundPlayer player = new SoundPlayer((string)Path.Value);
            player.Play();
        }
        catch (Exception e)
        {
            Program.App.Log.Write($"Error playing sound. Error: {e.Message}. File: {Path}", LogSeverity.Error);
            return false;
        }

        return true;
    }

    #endregion
}
