/*
 * Declares the recording contract per channel number: audio arrives through ApplyData,
 * FrameCompleted closes a frame at a log position, and recordings start or stop for whole sets of
 * channels.
 */
using System.Collections.Generic;

namespace Dalrenex.Backend
{
    public interface IRecorder
    {
        void ApplyData(int channel, byte[] data, uint size);
        void FrameCompleted(long readLogPosition);
        void MissingChannelData(int channel);
        void StartRecording(HashSet<int> channels, string fileName, RecordMetadata metadata);
        void StopRecording(HashSet<int> channels);
        void StopRecordingAll();
        List<RecorderItem> Records { get; }
        List<RecorderItem> ActiveRecords { get; }
        bool IsChannelRecorded(int channel);
    }
}
