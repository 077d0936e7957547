#!/usr/bin/env python3
"""Builds the string table resource that StringTable.LookupString reads, from StringTable.tsv.

usage: encode_strings.py TABLE.tsv OUT.bin

Layout: a header (per-record keys of 3 bytes), then for each id a record at offset
id ^ 1819449082: its 3-byte key, its length (the top bit marks a Latin-1 value, else UTF-16)
and its data, scrambled the way ByteScrambler.ScrambleBytes reverses. The build fails when a
value does not fit in the room before the next record."""
import random, struct, sys

ID_MASK, LENGTH_MASK, KEY_LENGTH = 1819449082, 997249323, 3


def scramble(key, plain):
    """The inverse of ByteScrambler.ScrambleBytes for this key and these plain bytes."""
    t = key[1]
    adder = ((len(plain) + 0x0B) ^ (t + 0x07)) & 0xFF
    accumulator = ((key[0] | key[2] << 8) + (adder << 3)) & 0xFFFFFFFF
    out, temp = bytearray(), 0
    for i, byte in enumerate(plain):
        if i % 2 == 0:
            accumulator = (accumulator * 0x00034FF1 + 0x00269EC3) & 0xFFFFFFFF
            temp = accumulator >> 16
        scrambled = byte ^ t ^ ((adder + 3) & 0xFF) ^ (temp & 0xFF)
        temp >>= 8
        out.append(scrambled)
        adder = scrambled
    return bytes(out)


def record(offset, value):
    try:
        data, flag = value.encode('latin-1'), 0x80000000
    except UnicodeEncodeError:
        data, flag = value.encode('utf-16-le'), 0
    key = random.Random(offset).randbytes(KEY_LENGTH)
    length = struct.pack('<I', (len(data) | flag) ^ offset ^ LENGTH_MASK)
    return key + length + scramble(key, data)


def main(table, out):
    rows = []
    for line in open(table, encoding='utf-8').read().splitlines():
        if line and not line.startswith('#'):
            id_text, _, value = line.partition('\t')
            rows.append((int(id_text) ^ ID_MASK, value if '\t' in line else None))
    rows.sort()
    stream = bytearray(struct.pack('<hh', -21368, KEY_LENGTH ^ 16276))
    for i, (offset, value) in enumerate(rows):
        if value is None:
            continue
        data = record(offset, value)
        room_end = rows[i + 1][0] if i + 1 < len(rows) else None
        if offset < len(stream) or (room_end is not None and offset + len(data) > room_end):
            sys.exit(f'{table}: the value for id {offset ^ ID_MASK} does not fit at offset {offset}')
        stream += bytes(offset - len(stream)) + data
    open(out, 'wb').write(stream)


if __name__ == '__main__':
    main(*sys.argv[1:])
