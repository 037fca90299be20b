/*
 * Builds a triangle-wave tone as 16-bit samples at 22050 Hz and passes the raw bytes to the
 * platform's IPlatformSoundPlayer, obtained through DependencyService.
 */
namespace XFormsNextGeneration.Models
{
  using System;
  using Xamarin.Forms;

  /// <summary>
  /// Gets a platform specific sound player
  /// </summary>
  internal class SoundPlayer
  {
    private const int samplingRate = 22050;

    public static void PlaySound(double frequency = 440, int duration = 250)
    {
      // The defaults give 22050*250/1000 = 5512 samples.
      short[] buffer = new short[(samplingRate * duration) / 1000];

      // This is the phase step per sample, as a fraction of one cycle: 440/22050 ≈ 0.02.
      double amplitude = frequency / samplingRate;

      // Initial z = 0
      double z = 0;

      for (int i = 0; i < buffer.Length; i++)
      {
        double value;
        // The phase maps to a triangle that rises from 0 to 1 at z=0.25, falls to -1 at z=0.75,
        // and returns to 0.
        if (z < 0.25)
        {
          value = 4.0 * z;
        }
        else if (z < 0.75)
        {
          value = 4.0 * (0.5 - z);
        }
        else
        {
          value = 4.0 * (z - 1);
        }

        buffer[i] = (short)(Int16.MaxValue * value);

        z += amplitude;

        while (z > 1)
          z--;
      }

      // Convert short buffer to byte buffer
      byte[] byteBuffer = new byte[2 * buffer.Length];
      
      // The count is in bytes, so it covers every sample.
      Buffer.BlockCopy(buffer, 0, byteBuffer, 0, byteBuffer.Length);

      // Send it to the hardware
      DependencyService.Get<IPlatformSoundPlayer>().PlaySound(samplingRate, byteBuffer);

    }
  }
}
