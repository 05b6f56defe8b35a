/*
 * Checks PBSerializer against Program's Greeting message. Every serialize overload must give the
 * same bytes, and every deserialize overload must read those bytes back. The tests also cover a
 * null message, a length limit and reading from a stream's current position.
 */
using System;
using System.IO;
using System.Linq;
using LProtocol;
using Xunit;
using Greeting = Program.Greeting;

public class ProtocolTests
{
    [Fact]
    public void EveryWayInAndOutRoundTrips()
    {
        Greeting sent = new Greeting { Id = 7, Text = "hello" };
        byte[] bytes = PBSerializer.ToSerialize(sent);
        Assert.NotEmpty(bytes);
        // Casting to object selects the non-generic overload, which must produce the very same
        // bytes.
        Assert.Equal(bytes, PBSerializer.ToSerialize((object)sent));
        byte[] buffer = new byte[64];
        Assert.Equal(bytes.Length, PBSerializer.ToSerialize((object)sent, buffer));
        // The buffer overload returns the count written, so only that prefix of the 64-byte buffer
        // is compared.
        Assert.Equal(bytes, buffer.Take(bytes.Length));

        Greeting[] read =
        {
            PBSerializer.ToUnDesSerialize<Greeting>(bytes),
            (Greeting)PBSerializer.ToUnDesSerizlize<Greeting>(bytes, typeof(Greeting)),
            (Greeting)PBSerializer.ToUnDesSerizlize(buffer, bytes.Length, typeof(Greeting)),
            PBSerializer.ToUnDesSerizlize<Greeting>(new MemoryStream(bytes)),
        };
        foreach (Greeting back in read)
        {
            Assert.Equal(7, back.Id);
            Assert.Equal("hello", back.Text);
        }
    }

    [Fact]
    public void NullLengthAndStreamPositionBranches()
    {
        Assert.Empty(PBSerializer.ToSerialize((object)null));
        byte[] untouched = { 9, 9 };
        // A null message writes nothing: the return is 0 and the buffer keeps its 9s.
        Assert.Equal(0, PBSerializer.ToSerialize(null, untouched));
        Assert.Equal(new byte[] { 9, 9 }, untouched);

        // Read in full, the second message would overwrite the first one's fields.
        byte[] first = PBSerializer.ToSerialize(new Greeting { Id = 1, Text = "first" });
        byte[] both = first.Concat(PBSerializer.ToSerialize(new Greeting { Id = 2, Text = "second" })).ToArray();
        Greeting limited = (Greeting)PBSerializer.ToUnDesSerizlize(both, first.Length, typeof(Greeting));
        Assert.Equal(1, limited.Id);
        Assert.Equal("first", limited.Text);

        MemoryStream stream = new MemoryStream(both);
        // Reading starts at the stream's current position, so the first message is skipped and the
        // second is read.
        stream.Position = first.Length;
        Greeting fromPosition = PBSerializer.ToUnDesSerizlize<Greeting>(stream);
        Assert.Equal(2, fromPosition.Id);
        Assert.Equal("second", fromPosition.Text);
    }
}
