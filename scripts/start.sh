#!/bin/bash
# Starts the program (or, with "controls", the controls library example) under mono.
set -e
cd "$(dirname "$0")/.."
source scripts/services.sh
dotnet build ElvaRio.slnx -nologo -v q -clp:ErrorsOnly
if [ "$1" = "controls" ]; then exec mono examples/ControlsExample/bin/Debug/net48/ControlsExample.exe; fi
cd ElvaRio/bin/Debug/net48 && exec mono ElvaRio.exe
