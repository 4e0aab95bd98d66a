/*
 * Stand-in for Windows' user32.dll, the host system, built as libuser32.so beside the exe.
 * Only MessageBeep, the one call Form10 makes: it plays no sound (a device) and returns
 * non-zero, as the real call does on success.
 */
int MessageBeep(unsigned int type)
{
	(void)type;
	return 1;
}
