/*
 * Stand-in for PZ.dll, the native compression library that the peptide printer export
 * (src/ExportPrinter2.cs) calls. The original library can't be had; this replacement does the
 * same job with zlib: ZipMemToFile writes the first `number` bytes of `mem` to `fileDest` as one
 * zlib stream (RFC 1950: 2-byte header, deflate data, Adler-32 trailer), as zlib's compress2()
 * makes it, so a reader of the .CPHD files inflates them with zlib's uncompress()/inflate().
 * Returns 0 on success, -1 when the file can't be written, or zlib's error code.
 * The program builds Windows paths ("folder\DS...CPHD"): off Windows the backslashes are read as
 * '/'. Built by src/ValnoNo.csproj into libPZ.so beside the program, where Mono resolves "PZ.dll".
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <zlib.h>

int ZipMemToFile(const unsigned char *mem, const char *fileDest, unsigned int number)
{
	uLongf size = compressBound(number);
	unsigned char *buf = malloc(size);
	char *path = strdup(fileDest);
	int rc = Z_MEM_ERROR;
	FILE *f;

	if (buf != NULL && path != NULL)
		rc = compress2(buf, &size, mem, number, Z_DEFAULT_COMPRESSION);
	if (rc == Z_OK)
	{
#ifndef _WIN32
		for (char *p = path; *p; p++)
			if (*p == '\\')
				*p = '/';
#endif
		f = fopen(path, "wb");
		if (f == NULL || fwrite(buf, 1, size, f) != size)
			rc = -1;
		if (f != NULL && fclose(f) != 0)
			rc = -1;
	}
	free(buf);
	free(path);
	return rc;
}
