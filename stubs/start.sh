#!/usr/bin/env bash
# Stand-in for the Windows user profile under Mono, then the start of NorteNor: every Windows
# profile has the key HKCU\SOFTWARE\Microsoft\Windows\CurrentVersion\Run, Mono's registry starts
# without it, so it is made here before the program starts.
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
exec mono "$(dirname "$0")/../src/NorteNor/bin/Debug/net48/NorteNor.exe" "$@"
