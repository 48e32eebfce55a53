/* Stand-in for the two kernel32.dll calls the program reaches under Mono
 * (src/DVCiHD/PelnoVoHelpers.cs): there is no console window to hide, and idle prevention is
 * the Windows power manager's. */
void *GetConsoleWindow(void) { return 0; }
unsigned int SetThreadExecutionState(unsigned int flags) { (void)flags; return 0x80000000u; }
